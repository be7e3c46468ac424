/*
 * Choices for which callback wrapper classes a callback manager creates.
 */
namespace VelviLia.Core.Events
{
    public enum CallbackWrapperCreationStrategies
    {
        Default,
        PostMessage,
        ConnectorWebPanelView,
    }
}
