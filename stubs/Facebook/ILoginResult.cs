// Stand-in for the Facebook SDK (Facebook.Unity.ILoginResult): not the service.
namespace Facebook.Unity
{
	public interface ILoginResult : IResult
	{
	}
}
