using VelviLia.Core.Adapters;
using VelviLia.Core.Configuration;
using VelviLia.Core.Events;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using Spotfire.Dxp.Application;
using System;
using System.Windows.Forms;

namespace VelviLia.Core.Views;

// Base class to provide a lower layer of abstraction on top of the actual web browser componenet (either WebBrowser / WebView2) 
public class ClientAutomationBaseWebBrowser: UserControl
{
    public ClientAutomationBaseWebBrowser(){}
    
    protected ClientAutomationBaseWebBrowser(string uri = null)
    {
        CallbackWrapperStrategyKey = "default";
    }
        
    public virtual Uri Url { get; set; }

    public virtual void Navigate(Uri uri)
    {
    }

    public virtual void Navigate(string uri)
    {
    }
    
    public virtual object ObjectForScripting { get; set; }
    
    public string CallbackWrapperStrategyKey { get; set; }

    public virtual void PostMessageToBrowser(string messageType, string messageData)
    {
    }

    public void PostMessageToBrowser<T>(EventMessage<T> message)
    {
        PostMessageToBrowser(message.Type, JsonConvert.SerializeObject(message));
    }

    protected virtual void InternalDispose(bool disposing)
    {
    }
        
    // Override explicit Dispose to do stuff specific to the contained web browser 
    protected override void Dispose(bool disposing)
    {
        InternalDispose(disposing);
        base.Dispose(disposing);
    }
}
