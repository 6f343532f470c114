namespace Worker
{
    /// <summary>
    /// Mot viec chay tren luong nen (BackgroundThread)
    /// </summary>
    public abstract class Command
    {
        /// <summary>
        /// Runs on the background thread, not on the thread that queued it.
        /// </summary>
        public abstract void Execute();
    }
}
