namespace IxroNix.Control.Control
{
    /// <summary>指示灯。</summary>
    public class PLCLamp : MyLabel
    {
    }
}
