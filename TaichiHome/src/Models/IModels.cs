/*
 * Defines the contract one product model must satisfy. It holds references to the app, the main
 * window and two row controls, along with a page number and window and executable names. It also
 * exposes hooks for language loading, UI building, rotation and window messages. ModelName lists
 * the values that IModelFactory.CreateInstance receives to choose an implementation.
 */
using System;
using System.Windows;
using System.Resources;
using ATKMethods;
using TaichiHome.ControlsV2;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using TaichiHome.Controls;

namespace TaichiHome.Models
{
    public enum ModelName
    {
        MODEL_TX300CA,
        MODEL_VIVOBOOK,
        MODEL_TX300CAFORMS,
        MODEL_BRIVERIAConsoleForNSeries,
        MODEL_BRIVERIAConsoleForTSeries,
        MODEL_BRIVERIAConsoleForTDSeries,
        MODEL_GamingCenter,
        MODEL_DYNAMICTILE
    }

    public interface IModels
    {
        App app
        {
            get;
            set;
        }

        MainWindow rootWindow
        {
            get;
            set;
        }

        TaichiHome.Controls.FirstRowControl firstRowControl
        {
            get;
            set;
        }

        TaichiHome.Controls.SecondRowControl secondRowControl
        {
            get;
            set;
        }

        int pageNumber
        {
            get;
            set;
        }

        String windowNameOfMainWindow
        {
            get;
            set;
        }

        String windowNameOfStarter
        {
            get;
            set;
        }

        String exeNameOfStarter
        {
            get;
            set;
        }

        /// <summary>
        /// The parameter defaults to null, so callers may omit the language argument.
        /// </summary>
        void LoadLanguage(string strInputLanguage = null);
        void DoSpecificModification();
        void DoSpecificLoadLanguage();
        void DoSpecificLoadUIResource();
        void DoSpecificWhenPushTaskBarOrDirectlyExecute();
        void InitReferences(MainWindow main);
        void InitAllUIContent();
        void SetRotateScheme();
        void RebuildUILayout();
        void DoSpecificSourceInitialized(IntPtr hwnd);
        /// <summary>
        /// Receives the raw message id and its two parameters for model-specific handling.
        /// </summary>
        void DoSpecificWndProc(int msg, IntPtr wParam, IntPtr lParam);
    }
}
