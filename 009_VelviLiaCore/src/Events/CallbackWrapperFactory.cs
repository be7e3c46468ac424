namespace VelviLia.Core.Events;

using VelviLia.Core.Interfaces;
using System;
using System.Collections.Generic;

/// <summary>
/// CallbackWrapper factory 
/// </summary>
public class CallbackWrapperFactory
{
    // Instance implemented
    private static CallbackWrapperFactory? _instance;
    private static readonly object _lockObject = new object();

    // Mapping the different wrapper creation strategy
    // Wrapper factory instnace variable
    private Dictionary<string, Func<object, string, string, bool, ICallbackWrapper>>
        _callbackWrapperCreationStrategies;

    /// <summary>
    /// Creates the Singleton instance if needed and sets its current strategy
    /// </summary>
    /// <param name="currentWebBrowserKey">Key of the call back strategy to use</param>
    /// <returns>CallbackWrapperFactory instance</returns>
    public static CallbackWrapperFactory ConfigureFactory(string currentWebBrowserKey = "default")
    {
        lock (_lockObject)
        {
            _instance ??= new CallbackWrapperFactory();
            _instance.CurrentStrategy = currentWebBrowserKey;
        }

        return _instance;
    }

    /// <summary>
    /// Provides the Singleton instance
    /// </summary>
    /// <returns>CallbackWrapperFactory instance</returns>
    public static CallbackWrapperFactory Instance => _instance;

    /// <summary>
    /// Current call back strategy
    /// </summary>
    public string CurrentStrategy { get; private set; }

    /// <summary>
    /// Recording the call back strategies in the private dictionary
    /// </summary>
    public CallbackWrapperFactory()
    {
        _callbackWrapperCreationStrategies = new Dictionary<string, Func<object, string, string, bool, ICallbackWrapper>>
        {
            { "default", (callback, dataTableName, markingName, sendRecords) => new CallbackWrapper(callback, dataTableName, markingName, sendRecords) },
            { "post-message", (callback, dataTableName, markingName, sendRecords) => new PostMessageCallbackWrapper(callback, dataTableName, markingName, sendRecords) }
        };
        CurrentStrategy = "default";
    }

    /// <summary>
    /// Creates a callback wrapper using the current strategy
    /// </summary>
    /// <param name="callback">The callback object</param>
    /// <param name="dataTableName">The data table name for the marking/highlighting event</param>
    /// <param name="markingName">The marking scheme for the marking/highlighting event</param>
    /// <param name="sendRecords">Whether to pass marked/highlighted records to browser</param>
    /// <returns>The created callback wrapper</returns>
    public ICallbackWrapper CreateCallbackWrapper(object callback, string dataTableName, string markingName, bool sendRecords)
    {
        return _callbackWrapperCreationStrategies[CurrentStrategy](callback, dataTableName, markingName, sendRecords);
    }
}
