/*
 * Delegate taking a ScaleConfig; WeighManager raises it after reading each scale.
 */
using Zalnolia.quaraRen.Data;

namespace Zalnolia.quaraRen.Process
{
    public delegate void InitializeScale(ScaleConfig config);
}
