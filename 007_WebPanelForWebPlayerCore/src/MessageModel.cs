/*
 * Immutable wrapper for a text message that the tools return to prompting callers.
 */
namespace ClientAutomationCommon.Core
{
  public class MessageModel
  {
    public string Message { get; private set; }
    public MessageModel(string p_message)
    {
      Message = p_message;
    }
  }
}
