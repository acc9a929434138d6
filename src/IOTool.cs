/*
 * A tilting tool that behaves as IOSimpleDegree but takes id 23 after the base Init.
 */
using FireStation;

public class IOTool : IOSimpleDegree
{
    public override void Init()
    {
        base.Init();
        id = 23;
    }
}
