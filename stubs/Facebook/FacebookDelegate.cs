// Stand-in for the Facebook SDK (Facebook.Unity.FacebookDelegate): not the service.
namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
