/*
 * Holds the request that failed; sendEvent resends it when one was set through init, then hides
 * the network error view through the UI manager.
 */
using UnityEngine;

public class MHUINetWorkErrorView : MHGameObject
{
    public HttpRequest mHttpRequest;
    public MHUINetWorkErrorView()
    {
    }
    public void init(HttpRequest _httpRequest)
    {
        this.mHttpRequest = _httpRequest;
    }
    public void sendEvent()
    {
        if (this.mHttpRequest != null)
        {
            this.mHttpRequest.sendEvent();
        }
        this.closeDialog();
    }
    public void closeDialog()
    {
        MHUIManager.mSharedInstance.showNetWorkErrorView(false, null);
    }
}
