// Stand-in for the Facebook SDK (Facebook.Unity.IGraphResult): not the service.
namespace Facebook.Unity
{
	public interface IGraphResult : IResult
	{
	}
}
