using Zalnolia.quaraRen.Data;

namespace Zalnolia.quaraRen.Process
{
    /// <summary>
    /// The process generate an error event
    /// that the application is handle
    /// </summary>
    /// <param name="message"></param>
    public delegate void ErrorInfoHandler(string message);

    /// <summary>
    /// Callbacks a screen implements to receive scale setup, weight changes and errors.
    /// </summary>
    public interface IScaleHandler
    {
        void InitializeScale(ScaleConfig config);
        void WeighChanged(byte scale, float weigh);
        void ErrorInfo(string message);
    }

    /// <summary>
    /// WeighManager passes a bool here, true on start and false on stop.
    /// </summary>
    public delegate void ISACEventHandler(object args);
    public delegate void InitializeScale(ScaleConfig config);
    public delegate void WeighChangedHandler(byte scale, float weigh);
}
