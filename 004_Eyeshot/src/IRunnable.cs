/// <summary>
/// Declares a single parameterless, void Run operation for internal implementers.
/// </summary>
internal interface IRunnable
{
    void Run();
}
