namespace LANTETIX
{
    internal partial class Module1
    {
    }
}
