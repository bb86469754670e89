/// <summary>
/// Contract for objects whose work runs through one parameterless Execute call that returns
/// nothing.
/// </summary>
interface IExecutable
{
	void Execute();
}
