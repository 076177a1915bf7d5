/*
 * Binds VSComboBox to a dictionary through a BindingSource, showing each Value and returning each
 * Key. The test checks that the first entry is selected after binding, and that setting
 * SelectedValue moves the index, the text and the key and raises SelectedIndexChanged. The combo
 * is placed on a Form, which the using block disposes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalreVo.Controls;
using Xunit;

namespace ElriTor.Tests.Bibliotheque
{
    public class VSComboBoxTests
    {
        [Fact]
        public void DictionnaireLieRendLaCleDeLElementChoisi()
        {
            Guid gSource1 = Guid.NewGuid(), gSource2 = Guid.NewGuid();
            Dictionary<Guid, string> dict = new Dictionary<Guid, string> { { gSource1, "Google" }, { gSource2, "Outlook" } };

            using (Form frm = new Form())
            {
                VSComboBox cbo = new VSComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
                frm.Controls.Add(cbo);
                int intChangements = 0;
                cbo.SelectedIndexChanged += (s, e) => intChangements++;

                // A BindingSource over a dictionary lists KeyValuePair items, so "Value" and "Key"
                // below are the property names of that pair.
                cbo.DataSource = new BindingSource(dict, null);
                cbo.DisplayMember = "Value";
                cbo.ValueMember = "Key";

                Assert.Equal(2, cbo.Items.Count);
                Assert.Equal(gSource1, cbo.SelectedValue);
                Assert.Equal("Google", cbo.Text);

                // Binding may already have raised SelectedIndexChanged, so the counter is reset to
                // count only the changes caused by setting SelectedValue.
                intChangements = 0;
                cbo.SelectedValue = gSource2;
                Assert.Equal(1, cbo.SelectedIndex);
                Assert.Equal(gSource2, (Guid)cbo.SelectedValue);
                Assert.Equal("Outlook", cbo.Text);
                // Only "more than zero" is required, because the control may raise the event more
                // than once for one change.
                Assert.True(intChangements > 0);
            }
        }
    }
}
