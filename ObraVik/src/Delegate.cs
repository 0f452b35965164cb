/*
 * Declares the handler signature for camera notifications carrying RALVENIXCameraDataArgs.
 */
namespace ObraVik
{
    public delegate void RALVENIXCameraDataDelegate(object sender, RALVENIXCameraDataArgs e);
}
