namespace ru.evrevex.logic
{
    /// <summary>
    /// IButtons - интерфейс управления набором кнопок по их именам.
    /// </summary>
    public interface IButtons
    {
        void SwitchMode(string nameMode);

        void EnableBtn(bool enable, string name);

        void EnableButton(bool enabled, string[] names);

        void EnableSelect(bool enabled, string[] names);
    }
}
