using System;    

/// <summary>
/// Has the same signature as EventHandler.
/// </summary>
internal delegate void mydelegate(object sender, EventArgs e);    

interface I    
{
    void F();
}    
