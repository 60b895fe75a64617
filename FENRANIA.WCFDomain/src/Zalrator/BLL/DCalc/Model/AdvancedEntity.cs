namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Defines a type of storage 
    /// </summary>
    public enum StorageType : int
    {
        /// <summary>
        /// Values are pinned from 0, so stored storage kinds break if members are reordered.
        /// </summary>
        WorkPlace, // personal
        CloudPlace,
        SharedWithMe,
        ReadOnly,
        SharedByMe
    }

    /// <summary>
    /// Implementers save their own changes when Update is called.
    /// </summary>
    public interface IAdvancedEntity
    {
        void Update();
    }
}
