/*
 * Signature of the progress events that services raise while loading.
 */
namespace GalreRa.Service
{
    public delegate void ProgressEventHandler(object sender, ProgressEventHandlerArgs e);
}
