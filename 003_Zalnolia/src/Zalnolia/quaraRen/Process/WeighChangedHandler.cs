namespace Zalnolia.quaraRen.Process
{
    /// <summary>
    /// 重量变化
    /// </summary>
    /// <param name="weigh">变化的重量值</param>
    public delegate void WeighChangedHandler(byte scale, float weigh);
}
