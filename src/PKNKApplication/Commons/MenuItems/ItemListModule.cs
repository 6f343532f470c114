/*
 * Menu item tied to a module entity, with its text taken from the module name. When Highlight is
 * cleared, owner drawing paints the item's bounds solid gray in place of the default rendering.
 */
namespace PKNKApplication.Commons.MenuItems
{
    public class ItemListModule:System.Windows.Forms.MenuItem
    {
        private Entities.ModuleEntity _ModuleInfo = null;

        public Entities.ModuleEntity ModuleInfo
        {
            get { return _ModuleInfo; }
            set { _ModuleInfo = value; }
        }
        private bool highlight = true;

        public bool Highlight
        {
            get { return highlight; }
            set { highlight = value; }
        }
        public ItemListModule()
        {
            init();
        }

        /// <summary>
        /// ModuleInfo is assigned before ModuleName is read, so a null moduleInfo throws a
        /// NullReferenceException at the Text assignment.
        /// </summary>
        public ItemListModule(Entities.ModuleEntity moduleInfo)
        {
            this.ModuleInfo = moduleInfo;
            this.Text = moduleInfo.ModuleName;
            init();
        }

        private void init()
        {

        }

        /// <summary>
        /// WinForms calls this only for owner-drawn items. With Highlight false, only the gray fill
        /// is painted, so the item's text is not drawn.
        /// </summary>
        protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            if (Highlight)
            {
                base.OnDrawItem(e);
            }
            else
            {
                System.Drawing.Graphics g = e.Graphics;
                System.Drawing.Rectangle rec = e.Bounds;
                g.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Gray), rec);
            }
        }
    }
}
