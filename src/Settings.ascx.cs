/*
 * Module settings screen where an editor picks which board term the module shows. The choice is
 * stored as the term id under the board settings key and is read back by the view.
 */
namespace ZaldaVia.PinDNN.Board
{
    using System;
    using DotNetNuke.Entities.Content.Taxonomy;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Services.Exceptions;

    public partial class Settings : ModuleSettingsBase
    {
        private PinController pinController = new PinController();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.pinController.Initialize(this.PortalId);
            // The list is rebuilt on every init, showing each board's name with its TermId as the
            // value, and defaults to the first board.
            this.BoardList.Items.Clear();
            foreach (var board in pinController.Boards)
            {
                this.BoardList.Items.Add(new System.Web.UI.WebControls.ListItem(board.Name, board.TermId.ToString()));
            }

            this.BoardList.SelectedIndex = 0;
        }

        public override void LoadSettings()
        {
            try
            {
                // A saved value is applied only on first load, so a postback keeps the editor's
                // current choice. A value not in the list makes SelectedValue throw, and the catch
                // reports it.
                if (!IsPostBack)
                {
                    if ((string)TabModuleSettings[Globals.BOARD_SETTINGS_KEY] != "")
                    {
                        this.BoardList.SelectedValue = (string)TabModuleSettings[Globals.BOARD_SETTINGS_KEY];
                    }
                }
            }
            catch (Exception exc) //Module failed to load
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        public override void UpdateSettings()
        {
            try
            {
                var moduleController = new ModuleController();
                moduleController.UpdateTabModuleSetting(TabModuleId, Globals.BOARD_SETTINGS_KEY, this.BoardList.SelectedValue);
            }
            catch (Exception exc)
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }
    }
}
