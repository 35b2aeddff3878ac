namespace BraviTra.Plot.Common.Enums
{
    /// <summary>
    /// message numbers added to a dialog's message base index
    /// </summary>
    public enum MessageType
    {
        MessageInformation = 1
    }
}
