using System;

/// <summary>
/// A window that WindowPop shows over the screen; closed is called when it pops out.
/// </summary>
public class UIPopup : UIBase
{
    public Action closed;
}
