namespace SELDELOR {
    /// <summary>
    /// 提供可以被Reset的功能
    /// </summary>
    public interface IResettable {
        /// <summary>
        /// PlayMaker actions also declare Reset, but theirs override FsmStateAction, not this
        /// interface.
        /// </summary>
        void Reset ();
    }
}
