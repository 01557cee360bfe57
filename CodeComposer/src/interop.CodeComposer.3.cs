/*
 * Adapts COM event interfaces to .NET delegates: each sealed helper implements one event
 * interface, and each of its methods passes its arguments unchanged to the matching public
 * delegate field. A helper does nothing until code in the same assembly creates it (the
 * constructors are internal) and assigns delegates. An event whose delegate is null is dropped
 * without error.
 */
namespace CodeComposer {
using System.Runtime.InteropServices;

/// <summary>
/// No class interface is generated, so COM clients reach this object only through
/// IProfPropertiesEvents.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
public sealed class IProfPropertiesEvents_SinkHelper : IProfPropertiesEvents
{
    public IProfPropertiesEvents_OnPropNodeChangeEventHandler m_OnPropNodeChangeDelegate;
    /// <summary>
    /// The helpers only set the cookie to zero; because the field is public, any other value comes
    /// from whoever holds the helper.
    /// </summary>
    public int m_dwCookie;

    public void OnPropNodeChange(string bstrNodePath, string bstrChangedKey, ProfPropertyChangeType eChangeType, ProfPropertyChangeField eChangeField)
    {
        if(m_OnPropNodeChangeDelegate != null)
            m_OnPropNodeChangeDelegate.Invoke(bstrNodePath, bstrChangedKey, eChangeType, eChangeField);
    }
    internal IProfPropertiesEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_OnPropNodeChangeDelegate = null;
    }
}

[ClassInterface(ClassInterfaceType.None)]
public sealed class ICodeComposerAppEvents_SinkHelper : ICodeComposerAppEvents
{
    public ICodeComposerAppEvents_OnWorkspaceAfterOpenEventHandler m_OnWorkspaceAfterOpenDelegate;
    public ICodeComposerAppEvents_OnWorkspaceBeforeCloseEventHandler m_OnWorkspaceBeforeCloseDelegate;
    public ICodeComposerAppEvents_OnAppStartupEventHandler m_OnAppStartupDelegate;
    public ICodeComposerAppEvents_OnAppExitEventHandler m_OnAppExitDelegate;
    public int m_dwCookie;

    public void OnWorkspaceAfterOpen()
    {
        if(m_OnWorkspaceAfterOpenDelegate != null)
            m_OnWorkspaceAfterOpenDelegate.Invoke();
    }
    public void OnWorkspaceBeforeClose()
    {
        if(m_OnWorkspaceBeforeCloseDelegate != null)
            m_OnWorkspaceBeforeCloseDelegate.Invoke();
    }
    public void OnAppStartup()
    {
        if(m_OnAppStartupDelegate != null)
            m_OnAppStartupDelegate.Invoke();
    }
    public void OnAppExit()
    {
        if(m_OnAppExitDelegate != null)
            m_OnAppExitDelegate.Invoke();
    }
    /// <summary>
    /// Clears all four delegates, so each app event is ignored until its own field is assigned; the
    /// fields can be set independently of each other.
    /// </summary>
    internal ICodeComposerAppEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_OnWorkspaceAfterOpenDelegate = null;
        m_OnWorkspaceBeforeCloseDelegate = null;
        m_OnAppStartupDelegate = null;
        m_OnAppExitDelegate = null;
    }
}

[ClassInterface(ClassInterfaceType.None)]
public sealed class ISourceFileDocumentsEvents2_SinkHelper : ISourceFileDocumentsEvents2
{
    public ISourceFileDocumentsEvents2_OnFileBeforeSaveEventHandler m_OnFileBeforeSaveDelegate;
    public int m_dwCookie;

    /// <summary>
    /// The source arrives as an untyped object, so handlers must cast it to whatever type they
    /// expect.
    /// </summary>
    public void OnFileBeforeSave(object source)
    {
        if(m_OnFileBeforeSaveDelegate != null)
            m_OnFileBeforeSaveDelegate.Invoke(source);
    }
    internal ISourceFileDocumentsEvents2_SinkHelper()
    {
        m_dwCookie = 0;
        m_OnFileBeforeSaveDelegate = null;
    }
}}
