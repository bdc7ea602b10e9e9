namespace ru.evrevex.logic
{
    /// <summary>
    /// IGameComponent - это интерфейс, который дает контроллерам
    /// возможность уведомления через событие OnResult.
    /// </summary>
    public interface IGameComponent
    {
        /// <summary>
        /// Controllers report what happened through this single event.
        /// </summary>
        event DLogicEvent OnResult;
    }
}
