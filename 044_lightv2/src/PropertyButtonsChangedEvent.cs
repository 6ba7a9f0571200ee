/*
 * Callback signature that receives only an integer button number and nothing else.
 */
namespace light_v2
{
	public delegate void PropertyButtonsChangedEvent(int btnNum);
}
