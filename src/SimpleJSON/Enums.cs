namespace SimpleJSON
{
    /// <summary>
    /// Array starts at 1 and Custom is 255, so default(JSONNodeType) matches no named member.
    /// </summary>
    public enum JSONNodeType { Array = 1, Object = 2, String = 3, Number = 4, NullValue = 5, Boolean = 6, None = 7, Custom = 0xFF }
    public enum JSONContainerType { Array, Object }
    public enum JSONTextMode { Compact, Indent }
}
