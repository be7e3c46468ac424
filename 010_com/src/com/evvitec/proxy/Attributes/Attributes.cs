// Imported by the version wrappers; no types of its own.
namespace com.evvitec.proxy.Attributes
{
}
