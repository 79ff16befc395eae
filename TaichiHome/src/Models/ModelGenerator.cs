/*
 * Maps a ModelName value to the model object that builds the layout for that value, passing the
 * App through to the model's constructor.
 */
using System.Windows;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows.Automation.Provider;
using System.Windows.Automation.Peers;
using System.Windows.Controls.Primitives;
using System.Windows.Automation;
using System.Windows.Media.Animation;
using System.Runtime.Serialization.Formatters.Binary;
using System.Management;
using System.Windows.Resources;
using System.Xml.XPath;
using System.Xml.Xsl;
using BRIVERIAPowerScheme;

namespace TaichiHome.Models
{
    class ModelGenerator : IModelFactory
    {
        /// <summary>
        /// Compares the value against each case in turn. Two different values return the same model
        /// class, and any unlisted value returns null, so callers must handle a null result before
        /// using it.
        /// </summary>
        public IModels CreateInstance(App app, ModelName name)
        {
            if (name == ModelName.MODEL_TX300CA)
            {
                return new ModelTransformerBook(app);
            }
            else if (name == ModelName.MODEL_VIVOBOOK)
            {
                return new ModelBRIVERIAConsoleForNSeries(app);
            }
            else if (name == ModelName.MODEL_TX300CAFORMS)
            {
                return new ModelTransformerBookForMS(app);
            }
            else if (name == ModelName.MODEL_BRIVERIAConsoleForNSeries)
            {
                return new ModelBRIVERIAConsoleForNSeries(app);
            }
            else if (name == ModelName.MODEL_DYNAMICTILE)
            {
                // MODEL_DYNAMICTILE yields the registry-driven layout, and MODEL_GamingCenter
                // below yields the fixed tile set.
                return new ModelDynamicTile(app);
            }
            else if (name == ModelName.MODEL_BRIVERIAConsoleForTSeries)
            {
                return new ModelBRIVERIAConsoleForTSeries(app);
            } 
            else if (name == ModelName.MODEL_BRIVERIAConsoleForTDSeries)
            {
                return new ModelBRIVERIAConsoleForTDSeries(app);
            }
            else if (name == ModelName.MODEL_GamingCenter)
            {
                return new ModelGamingCenter(app);
            }
            else
            {
                return null;
            }
        }

    }
}
