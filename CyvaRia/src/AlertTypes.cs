namespace CyvaRia
{
    /// <summary>
    /// Kinds of message that Alerts hands to MsgBox
    /// </summary>
    public enum AlertTypes
    {
        INFO,
        WARNING,
        ERROR,
        DEBUG,
        QUESTION
    }

    /// <summary>
    /// Shows a message; for a QUESTION, returns true when the user answers yes
    /// </summary>
    public delegate bool MsgBoxDelegate(string text, string caption, AlertTypes type);
}
