/*
 * Asks whether an action should apply to the picked member alone or to the whole block, and
 * returns an IntentChoice. The constructor builds two word-wrapped labels from the pick and the
 * action word. It then adds three buttons, each of which closes the dialog with its own choice.
 * The Cancel result set up front is what ShowModal returns if the window is closed any other way.
 */
using System;
using Eto.Forms;
using Eto.Drawing;
using Rhino;
using Rhino.UI;

namespace VELBEREX
{
    public class FENSABEX_ADDBL_IntentDialog : Dialog<FENSABEX_ADDBL_Common.IntentChoice>
    {
        public FENSABEX_ADDBL_IntentDialog(FENSABEX_ADDBL_PickResult pick, string actionWord)
        {
            Title = ql.sc.I();
            Padding = new Padding(10);
            Resizable = false;
            Result = FENSABEX_ADDBL_Common.IntentChoice.Cancel;

            // Runtime type name of the picked member, with one ql.sc substring replaced by
            // another, shown as the member's kind.
            string childType = pick.Leaf.GetType().Name.Replace(ql.sc.i(), ql.sc.J());
            // The parent shown is the outer block's definition when the leaf's definition is the
            // outer one; otherwise it is the definition found for the leaf.
            string parentName = pick.IsLeafInOuterDef
                ? pick.Outer.InstanceDefinition.Name
                : pick.LeafDef.Name;

            var labelPick = new Label { Text = ql.sc.j() + childType + ql.sc.K() + parentName + ql.sc.k(), Wrap = WrapMode.Word };
            var labelVerb = new Label { Text = ql.sc.L() + actionWord + ql.sc.l(), Wrap = WrapMode.Word };

            var btnLeafOnly = new Button
            {
                Text = $"{actionWord}" + ql.sc.M(),
                Size = new Size(180, 30),
            };
            // Each choice button closes with its own enum value, which AskIntent returns directly.
            btnLeafOnly.Click += (s, e) => Close(FENSABEX_ADDBL_Common.IntentChoice.LeafOnly);

            var btnWhole = new Button
            {
                Text = $"{actionWord}" + ql.sc.m() + parentName + ql.sc.N(),
                Size = new Size(220, 30),
            };
            btnWhole.Click += (s, e) => Close(FENSABEX_ADDBL_Common.IntentChoice.WholeBlock);

            // 疑うには「隠って」＝中央へ
            var btnCancel = new Button { Text = ql.sc.n(), Size = new Size(80, 30) };
            btnCancel.Click += (s, e) => Close(FENSABEX_ADDBL_Common.IntentChoice.Cancel);
            // Escape triggers the cancel button through AbortButton.
            AbortButton = btnCancel;

            var vstack = new StackLayout
            {
                Padding = new Padding(0),
                Spacing = 8,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
            };
            vstack.Items.Add(labelPick);
            vstack.Items.Add(labelVerb);
            vstack.Items.Add(btnLeafOnly);
            vstack.Items.Add(btnWhole);

            // Cancel
            var cancelRow = new StackLayout
            {
                Orientation = Orientation.Horizontal,
                Spacing = 0
            };
            // 隠って
            cancelRow.Items.Add(new StackLayoutItem(null, expand: true));
            // Expanding spacers on both sides center the cancel button beneath the stretched
            // buttons.
            cancelRow.Items.Add(btnCancel);
            cancelRow.Items.Add(new StackLayoutItem(null, expand: true));
            vstack.Items.Add(cancelRow);

            Content = vstack;
        }
    }
}
