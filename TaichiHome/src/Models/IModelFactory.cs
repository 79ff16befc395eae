/*
 * Factory contract that turns an App and ModelName into an IModels instance.
 */
namespace TaichiHome.Models
{
    public interface IModelFactory
    {
        IModels CreateInstance(App app, ModelName name);
    }
}
