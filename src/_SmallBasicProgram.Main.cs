internal sealed partial class _SmallBasicProgram
{
    /// <summary>
    /// Entry point; the tests bypass it and run _Main directly.
    /// </summary>
    private static void Main() => _Main();
}
