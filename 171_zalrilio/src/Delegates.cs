/*
 * Delegate types for timer status events, timer list changes and selected timer changes.
 */
namespace zalrilio
{
    delegate void TimerStatusChangedHandler(int id, int eventOffset);
    delegate void TimerListChangedHandler();
    delegate void SelectedTimerChangedHandler();
}
