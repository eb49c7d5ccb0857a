// Stand-in for the Facebook SDK (Facebook.Unity.IPayResult): not the service.
namespace Facebook.Unity
{
	public interface IPayResult : IResult
	{
		long ErrorCode { get; }
	}
}
