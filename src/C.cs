/// <summary>
/// Declares C on I, with a virtual F whose empty body does nothing unless overridden.
/// </summary>
class C:I
{
    public virtual void F() { }
}
