/*
 * Names the two authentication schemes, Basic and Digest, for camera access.
 */
namespace camera
{
	public enum AuthType
	{
		Basic,
		Digest
	}
}
