/*
 * Adapts UI Automation event notifications to a .NET delegate: each HandleAutomationEvent call
 * passes its sender element and event id unchanged to whichever callback was last assigned.
 */
using Microsoft.UIAutomation;
using System;

namespace TaichiHome
{
    /// <summary>
    /// 建立一個簡單的「自動化事件處理器」。
    /// </summary>
    public class SimpleAutomationEventHandler: IUIAutomationEventHandler
    {
        private Action<IUIAutomationElement, int> handleAutomationEventCallback_;
        
        public Action<IUIAutomationElement, int> HandleAutomationEventCallback { get { return this.handleAutomationEventCallback_; } set {this.handleAutomationEventCallback_ = value;} }
        public void HandleAutomationEvent(IUIAutomationElement sender, int eventId)
        {
            // With no callback assigned, the event is ignored instead of throwing.
            if(this.HandleAutomationEventCallback!=null)
            {
                this.HandleAutomationEventCallback(sender, eventId);
            }
        }        
    }
}
