namespace ru.evrevex.logic
{
    /// <summary>
    /// DLogicEvent - событие контроллера с его именем и аргументами.
    /// </summary>
    public delegate void DLogicEvent(object sender, LogicEventArgs args);
}
