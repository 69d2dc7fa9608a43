namespace Combat
{
    /// <summary>
    /// 复活结果的监听
    /// </summary>
    public class ReviveHandleNotify
    {
        /// <summary>
        /// Implemented by whoever needs the revive outcome.
        /// </summary>
        public interface Listener
        {
            void OnReviveResult(bool isSucc);
        }
    }
}
