namespace TaichiHome.ControlsV2
{
    /// <summary>
    /// The V2 storage tile's operation: the same figures as StorageOperationOfBRIVERIAQuickTool,
    /// offered through this namespace's IStorageOperation.
    /// </summary>
    public class StorageOperation : TaichiHome.Controls.StorageOperationOfBRIVERIAQuickTool, IStorageOperation
    {
    }
}
