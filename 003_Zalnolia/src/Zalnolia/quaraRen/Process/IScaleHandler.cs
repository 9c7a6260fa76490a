/*
 * Declares a string-message delegate and an interface that receives scale configs, per-scale
 * weight changes and error messages.
 */
using Zalnolia.quaraRen.Data;

namespace Zalnolia.quaraRen.Process
{
    public delegate void ErrorInfoHandler(string message);

    public interface IScaleHandler
    {
        void InitializeScale(ScaleConfig config);
        void WeighChanged(byte scale, float weigh);
        void ErrorInfo(string message);
    }
}
