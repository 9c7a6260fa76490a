/*
 * Contract for a view with init, dispose, activate and deactivate steps.
 */
namespace AlvaRia.TMR.Manager
{
    public interface TMRView
    {
        void InitView();
        void DisposeView();
        void ActiveView();
        void DeactiveView();
    }
}
