/*
 * Builds Windows Forms tab pages that show a form's custom fields, then fills them from a package.
 * GetCustomFieldTabPages loads the field definitions for a form and keeps them in
 * m_CustomFieldList. It splits them across tabs of CustomFieldsPerTab rows each. For each field it
 * adds either an editor plus a caption, recorded in ControlList, or, in Read mode, a pair of
 * shaded display labels. InitializeDefaultValues must be called afterwards with the same pages: it
 * reads the stored definitions back and, by display mode, fills the read-only labels, applies
 * combo box defaults, or loads CurrentPackage values into the editors. Controls are matched to
 * values by name: each value control is named after its definition's Field, and each caption is
 * that name prefixed with "lbl".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Pelmevia.Generated;
using Pelmevia.PackageTracker.Mobile.Rules;
using System.Drawing;
using Pelmevia.Mobile.CustomControl;
using Pelmevia.Mobile.Utility;
using Pelmevia.PackageTracker.Mobile.Utility;
using Pelmevia.Utility;

namespace Pelmevia.PackageTracker.Mobile.Common
{
    public class CustomFieldHelper
    {
        /// <summary>
        /// Filled by GetCustomFieldTabPages and read back by SetReadOnlyValues and
        /// IntializeCustomValueForEdit, so those need a build to have run first; until then it is
        /// null.
        /// </summary>
        private List<WtFormFieldMeta> m_CustomFieldList;

        public List<WtFormFieldMeta> CustomFieldList
        {
            get { return m_CustomFieldList; }
        }

        /// <summary>
        /// Every date picker built by CreateCustomDateField starts at this value, and keeps it
        /// until Edit mode or the user sets another date.
        /// </summary>
        public static System.DateTime PelmeviaNullDate = new DateTime(1800, 01, 01);
        /// <summary>
        /// Chooses the branch in both GetCustomFieldTabPages, where Read gives display labels and
        /// any other mode gives editors, and InitializeDefaultValues, which handles Read, Add and
        /// Edit.
        /// </summary>
        public CustomFieldDisplayMode CustomFieldDisplayMode { get; set; }
        /// <summary>
        /// Source of the values shown or edited; the display paths skip it when it is null, but
        /// Edit mode needs it set.
        /// </summary>
        public Package CurrentPackage { get; set; }

        /// <summary>
        /// Rows per tab; field indexes are divided by it in GetCustomFieldTabPages and GetTabCount,
        /// so it must be greater than zero or a DivideByZeroException is thrown.
        /// </summary>
        public int CustomFieldsPerTab { get; set; }
        /// <summary>
        /// Vertical spacing used by every layout method: a row's top is row * (22 + gap) + gap, so
        /// with a gap of 4, row 0 sits at 4 and row 2 at 2 * 26 + 4 = 56.
        /// </summary>
        public int CustomFieldGap { get; set; }
        /// <summary>
        /// Receives one WtControl per editable field from CreateCustomField. It must be set before
        /// building in Add or Edit mode, and it is never cleared here, so repeated builds append to
        /// it.
        /// </summary>
        public ArrayList ControlList { get; set; }
        public EventHandler LabelClick;


        /// <summary>
        /// Builds and returns the tab pages for formId's custom fields, in the order
        /// CustomFieldRules returns the definitions. A field's tab is its index divided by
        /// CustomFieldsPerTab, and its row is the remainder. With 5 per tab, index 7 lands on the
        /// second tab (7 / 5 = 1) at row 2 (7 % 5). An empty definition list returns an empty list.
        /// </summary>
        public List<TabPage> GetCustomFieldTabPages(int formId)
        {
            List<TabPage> tabPages = new List<TabPage>();

            try
            {
                CustomFieldRules rules = new CustomFieldRules();
                // Kept in the field so InitializeDefaultValues can later match controls to these
                // definitions.
                m_CustomFieldList = rules.GetCustomFieldDefList(formId);

                // Dividing by CustomFieldsPerTab here makes a zero setting throw before any
                // control is built.
                GetTabCount(m_CustomFieldList.Count);

                // Shared with the lambda below, so each field is added to the most recently
                // created tab.
                TabPage tab = null;

                m_CustomFieldList.ForEach(def =>
                {
                    // Position comes from IndexOf, so if the same definition appeared twice, both
                    // occurrences would get the first position.
                    int I = m_CustomFieldList.IndexOf(def);

                    // Indexes 0, CustomFieldsPerTab, 2 * CustomFieldsPerTab and so on each open a
                    // new tab, numbered by integer division.
                    if (I % CustomFieldsPerTab == 0)
                    {
                        tab = this.CreateTabPage(I / CustomFieldsPerTab);

                        if (tab != null)
                        {
                            tabPages.Add(tab);
                        }
                    }

                    // Add and Edit both build editable controls; only Read builds display labels.
                    if (CustomFieldDisplayMode != CustomFieldDisplayMode.Read)
                    {

                        List<WtCustomValue> valueList = null;

                        // Only text fields fetch a value list; whether it has entries decides
                        // between a text box and a combo box in CreateCustomTextField.
                        if ((PelmeviaDataType)def.DataType == PelmeviaDataType.Text)
                        {
                            valueList = rules.GetCustomFieldValueList(formId, def.Field);
                        }
                        this.CreateCustomField(tab, def, this.ControlList, I % CustomFieldsPerTab, valueList);
                    }
                    else
                        this.CreateReadOnlyCustomField(tab, def, I % CustomFieldsPerTab);
                });


            }
            catch (Exception)
            {

                // Rethrown with a bare throw, so callers see the original exception and stack
                // trace.
                throw;
            }
            return tabPages;

        }

        /// <summary>
        /// Adds the value label first and its caption second, on the same row; GetAllReadOnlyValues
        /// later tells them apart by the "lbl" name prefix, not by their order.
        /// </summary>
        private void CreateReadOnlyCustomField(TabPage tab, WtFormFieldMeta def, int row)
        {

            Control Ctl = CreateDisplayValue(def, row);
            tab.Controls.Add(Ctl);
            ClickableLabel cLabel = this.CreateDisplayLabel(def, row);
            tab.Controls.Add(cLabel);

        }

        /// <summary>
        /// Builds the read-only value as a ClickableLabel named exactly def.Field. Even rows get
        /// WhiteSmoke and odd rows Gainsboro, the same rule CreateDisplayLabel uses, so a row's
        /// caption and value share a shade.
        /// </summary>
        private ClickableLabel CreateDisplayValue(WtFormFieldMeta def, int row)
        {

            // Same 22-high, 104-wide box at x 104 as the editors, so the read and edit layouts
            // line up.
            const int height = 22;
            const int width = 104;
            const int xpos = 104;
            int ypos = (row * (height + this.CustomFieldGap)) + this.CustomFieldGap;

            ClickableLabel label = new ClickableLabel();

            label.Name = def.Field;
            label.Location = new Point(xpos, ypos);
            label.Size = new Size(width, height);
            if (row % 2 == 0)
            {
                label.BackColor = Color.WhiteSmoke;
            }
            else
            { label.BackColor = Color.Gainsboro; }
            // With no package the label is returned blank.
            if (CurrentPackage != null)
            {
                // Field names match exactly and case-sensitively, and an unlisted name leaves the
                // text empty. These ToString texts are provisional: in Read mode SetReadOnlyValues
                // rewrites dates as short dates and numbers through double.
                switch (def.Field)
                {
                    case "usrdefdate1":
                        label.Text = CurrentPackage.Usrdefdate1.ToString();
                        break;
                    case "usrdefdate2":
                        label.Text = CurrentPackage.Usrdefdate2.ToString();
                        break;
                    case "usrdefdate3":
                        label.Text = CurrentPackage.Usrdefdate3.ToString();
                        break;
                    case "usrdefdate4":
                        label.Text = CurrentPackage.Usrdefdate4.ToString();
                        break;
                    case "usrdefdate5":
                        label.Text = CurrentPackage.Usrdefdate5.ToString();
                        break;
                    case "usrdefnumber1":
                        label.Text = CurrentPackage.Usrdefnumber1.ToString();
                        break;
                    case "usrdefnumber2":
                        label.Text = CurrentPackage.Usrdefnumber2.ToString();
                        break;
                    case "usrdefnumber3":
                        label.Text = CurrentPackage.Usrdefnumber3.ToString();
                        break;
                    case "usrdefnumber4":
                        label.Text = CurrentPackage.Usrdefnumber4.ToString();
                        break;
                    case "usrdefnumber5":
                        label.Text = CurrentPackage.Usrdefnumber5.ToString();
                        break;
                    case "usrdeftext1":
                        label.Text = CurrentPackage.Usrdeftext1;
                        break;
                    case "usrdeftext2":
                        label.Text = CurrentPackage.Usrdeftext2;
                        break;
                    case "usrdeftext3":
                        label.Text = CurrentPackage.Usrdeftext3;
                        break;
                    case "usrdeftext4":
                        label.Text = CurrentPackage.Usrdeftext4;
                        break;
                    case "usrdeftext5":
                        label.Text = CurrentPackage.Usrdeftext5;
                        break;
                    case "usrdeftext6":
                        label.Text = CurrentPackage.Usrdeftext6;
                        break;
                    case "usrdeftext7":
                        label.Text = CurrentPackage.Usrdeftext7;
                        break;
                    case "usrdeftext8":
                        label.Text = CurrentPackage.Usrdeftext8;
                        break;
                    case "usrdeftext9":
                        label.Text = CurrentPackage.Usrdeftext9;
                        break;
                    case "usrdeftext10":
                        label.Text = CurrentPackage.Usrdeftext10;
                        break;
                }
            }

            return label;
        }

        /// <summary>
        /// Create the tab we are going to paint the field on. We create tabs for the field
        /// because we don't have enough screen estate to display if on one screen. Alos this 
        /// tabs will scroll should fields exceed that determined by user.
        /// </summary>
        /// <param name="which">If the number of fields we want displayed is 5, 
        /// every 5 field will be displayed in a diffrenent tab. Thus if 12 field are to be 
        /// displayed we want a 3rd tab to display all the fileds,(1-5, 6-10 ,10-12) </param>
        /// <returns></returns>
        private TabPage CreateTabPage(int which)
        {
            TabPage tab = null;

            tab = new TabPage();
            // The suffix keeps tab names distinct: tabCustomFields0, tabCustomFields1 and so on.
            tab.Name = "tabCustomFields" + which;
            tab.BackColor = Color.WhiteSmoke;

            // All tabs share one caption from FieldNamesCache. Only the first keeps it bare; later
            // tabs add their number, so which 2 gives the caption followed by " 2".
            string caption = FieldNamesCache.GetFieldName(Field.customFields);

            tab.Text = caption;
            if (which != 0)
            {
                tab.Text = tab.Text + " " + which;
            }

            return tab;
        }

        /// <summary>
        /// Get the number of tabs we should Display fields in.
        /// </summary>
        /// <param name="coustomFieldCount"></param>
        /// <returns></returns>
        private int GetTabCount(int coustomFieldCount)
        {
            // Rounds up. With 12 fields at 5 per tab, 12 / 5 = 2 full tabs and 12 % 5 = 2 leftover
            // fields, giving 3. A zero count gives 0.
            int tabCount = coustomFieldCount / this.CustomFieldsPerTab;
            tabCount = (coustomFieldCount % this.CustomFieldsPerTab) > 0 ? tabCount + 1 : tabCount;
            return tabCount;
        }

        /// <summary>
        /// Create the custom field control and add them to the tab.
        /// </summary>
        /// <param name="tab"></param>
        /// <param name="def"></param>
        /// <param name="row"></param>
        /// <param name="valueList"></param>
        private void CreateCustomField(TabPage tab, WtFormFieldMeta def, ArrayList ControlList, int row, List<WtCustomValue> valueList)
        {
            // The WtControl wrapper pairs the editor with its caption label. It is what
            // ControlList ends up holding, identified by CtlName = def.Field.
            WtControl ctl = new WtControl();

            Control newCtl = null;
            // The editor type follows DataType: text gives a TextBox or ComboBox, number a
            // NumericTextBox, and date a DateTimePicker.
            switch ((PelmeviaDataType)def.DataType)
            {
                case PelmeviaDataType.Text:
                    newCtl = (Control)CreateCustomTextField(def, row, valueList);
                    break;

                case PelmeviaDataType.Number:
                    newCtl = (Control)CreateCustomNumberField(def, row);
                    break;

                case PelmeviaDataType.Date:
                    newCtl = (Control)CreateCustomDateField(def, row);
                    break;
            }

            // The editor is added before its caption, the reverse of the read-only order; later
            // lookups go by name or by type rather than by position.
            tab.Controls.Add(newCtl);

            ctl.ControlObj = newCtl;
            ctl.ControlObj.Name = newCtl.Name;

            ClickableLabel lbl = this.CreateCustomLabel(def, row);
            ctl.LabelControlObj = (Control)lbl;
            tab.Controls.Add(lbl);
            // Captions of editable fields all use WhiteSmoke, unlike read-only rows, which
            // alternate shades.
            ctl.LabelControlObj.BackColor = Color.WhiteSmoke;

            // Every new entry starts enabled and unpinned.
            ctl.CtlEnabled = true;
            ctl.CtlPinned = false;
            ctl.CtlName = def.Field;
            ControlList.Add(ctl);
        }

        /// <summary>
        /// Places the caption at x 8 with width 92, ending at 100, so the editor at x 104 sits 4
        /// pixels to its right at the same top.
        /// </summary>
        private ClickableLabel CreateCustomLabel(WtFormFieldMeta def, int row)
        {
            const int left = 8;
            const int height = 22;
            const int width = 92;
            int top = (row * (height + this.CustomFieldGap)) + this.CustomFieldGap;

            ClickableLabel label = new ClickableLabel();

            label.Left = left;
            label.Top = top;
            label.Size = new Size(width, height);
            label.Text = def.Label;
            label.Name = "lbl" + def.Field;

            // Required is compared as a string with bool.TrueString, so only the exact text "True"
            // makes the caption bold.
            if (def.Required == bool.TrueString)
            {
                label.FontStyle = FontStyle.Bold;
            }


            return label;
        }

        /// <summary>
        /// Same geometry and "lbl" naming as CreateCustomLabel, but with the alternating row shade
        /// and no bold for required fields.
        /// </summary>
        private ClickableLabel CreateDisplayLabel(WtFormFieldMeta def, int row)
        {
            const int left = 8;
            const int height = 22;
            const int width = 92;
            int top = (row * (height + this.CustomFieldGap)) + this.CustomFieldGap;

            ClickableLabel label = new ClickableLabel();

            label.Left = left;
            label.Top = top;
            label.Size = new Size(width, height);
            label.Text = def.Label;
            label.Name = "lbl" + def.Field;
            if (row % 2 == 0)
            {
                label.BackColor = Color.WhiteSmoke;
            }
            else
            { label.BackColor = Color.Gainsboro; }

            return label;
        }

        /// <summary>
        /// Create a date picker and set it to null date. Being null it will not be dispalyed in the data table
        /// on save/etc.
        /// </summary>
        /// <param name="def"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private Control CreateCustomDateField(WtFormFieldMeta def, int row)
        {
            const int height = 22;
            const int width = 104;
            const int xpos = 104;
            int ypos = (row * (height + this.CustomFieldGap)) + this.CustomFieldGap;

            DateTimePicker picker = new DateTimePicker();

            picker.Name = def.Field;
            picker.Location = new Point(xpos, ypos);
            picker.Size = new Size(width, height);
            picker.Text = "";
            picker.Format = DateTimePickerFormat.Custom;

            // The picker shows the current culture's short date pattern, widened to a four-digit
            // year.
            string dateFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

            // A pattern that already has "yyyy" is kept, and one with "yyy" gets "yyyy". Otherwise
            // "yy" becomes "yyyy", so "M/d/yy" turns into "M/d/yyyy". A pattern with no "yy" at
            // all is left as it is.
            if(0 > dateFormat.IndexOf("yyyy"))
            {
                if(0 > dateFormat.IndexOf("yyy"))
                {
                    dateFormat = dateFormat.Replace("yy", "yyyy");
                }
                else
                {
                    dateFormat = dateFormat.Replace("yyy", "yyyy");
                }
            }

            picker.CustomFormat = dateFormat;
            // Edit mode replaces this starting value only when the package value reaches
            // SetValueToControl as a DateTime.
            picker.Value = PelmeviaNullDate;

            return picker;
        }

        /// <summary>
        /// Create the cusotmer number control.
        /// </summary>
        /// <param name="def"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        private Control CreateCustomNumberField(WtFormFieldMeta def, int row)
        {
            const int height = 22;
            const int width = 104;
            const int xpos = 104;
            int ypos = (row * (height + this.CustomFieldGap)) + this.CustomFieldGap;

            // Number editors start empty and accept at most 16 characters.
            NumericTextBox number = new NumericTextBox();

            number.Name = def.Field;
            number.Location = new Point(xpos, ypos);
            number.Size = new Size(width, height);
            number.Text = "";
            number.MaxLength = 16;

            return number;
        }

        /// <summary>
        /// Create the text custome control. Check if we have a defined range if we do 
        /// we create the combo box with the custom value. If not we create a text bax
        /// with the correct length.
        /// </summary>
        /// <param name="def"></param>
        /// <param name="row"></param>
        /// <param name="valueList"></param>
        /// <returns></returns>
        private Control CreateCustomTextField(WtFormFieldMeta def, int row,
                            List<WtCustomValue> valueList)
        {
            const int height = 22;
            const int width = 104;
            const int xpos = 104;
            int ypos = (row * (height + this.CustomFieldGap)) + this.CustomFieldGap;

            // A null or empty value list gives a free-text box limited to 100 characters.
            if (valueList == null || valueList.Count == 0)
            {
                TextBox textbox = new TextBox();

                textbox.Name = def.Field;
                textbox.Size = new Size(width, height);
                textbox.Location = new Point(xpos, ypos);
                textbox.Text = "";
                textbox.MaxLength = 100;

                return textbox;
            }

            Control combo = null;
            combo = new ComboBox();

            combo.Name = def.Field;

            // Only the exact string "False" makes the combo a fixed list; any other value, null
            // included, lets the user type text that is not in the list.
            if (def.UsrdefAllowUserKeyInValue == bool.FalseString)
            {
                ((ComboBox)combo).DropDownStyle = ComboBoxStyle.DropDownList;
            }
            else
            {
                ((ComboBox)combo).DropDownStyle = ComboBoxStyle.DropDown;
            }

            combo.Size = new Size(width, height);
            combo.Location = new Point(xpos, ypos);

            ((ComboBox)combo).DataSource = valueList;
            ((ComboBox)combo).DisplayMember = "Value";

            // The default is the first entry whose IsDefault equals "True". Its position is kept
            // in Tag and applied later by SetDefaultComboBoxValue, in Add mode only; with no
            // default, Tag stays null.
            var value = valueList.Where(p => p.IsDefault == bool.TrueString).FirstOrDefault();

            if (value != null)
            {
                ((ComboBox)combo).Tag = valueList.IndexOf(value);
            }

            return combo;
        }

        /// <summary>
        /// Fills the controls on pages returned by GetCustomFieldTabPages according to
        /// CustomFieldDisplayMode. Read writes package values into the display labels, Add selects
        /// each combo box's default, and Edit copies the package's values into the editors. Any
        /// other mode collects the editors but changes nothing.
        /// </summary>
        public void InitializeDefaultValues(List<TabPage> tabPages)
        {

            if (this.CustomFieldDisplayMode == CustomFieldDisplayMode.Read)
            {
                SetReadOnlyValues(GetAllReadOnlyValues(tabPages));
                return;
            }

            List<Control> editableCtrlList = GetAllEditableCtls(tabPages);

            switch (this.CustomFieldDisplayMode)
            {
                case CustomFieldDisplayMode.Add:
                    InitializeComboBoxDefault(editableCtrlList);
                    break;
                case CustomFieldDisplayMode.Edit:
                    IntializeCustomValueForEdit(editableCtrlList);
                    break;
            }



        }

        /// <summary>
        /// Rewrites each read-only value label from CurrentPackage, found by matching its Name to a
        /// definition's Field. Dates use the current culture's short date format. Numbers go
        /// through ToString, double.Parse and ToString again, so a value printed as "12.50" becomes
        /// "12.5". Nothing happens without a package, and fields with no matching label are
        /// skipped.
        /// </summary>
        private void SetReadOnlyValues(List<Control> readOnlyCtrlList)
        {
            if (this.CurrentPackage != null)
            {
                this.CustomFieldList.ForEach(cust =>
                {
                    var ctrl = readOnlyCtrlList.Where(p => p.Name == cust.Field).FirstOrDefault();
                    if (ctrl != null)
                    {
                        switch (cust.Field)
                        {
                            case "usrdefdate1":
                                ctrl.Text = this.CurrentPackage.Usrdefdate1.ToShortDateString();
                                break;
                            case "usrdefdate2":
                                ctrl.Text = this.CurrentPackage.Usrdefdate2.ToShortDateString();
                                break;
                            case "usrdefdate3":
                                ctrl.Text = this.CurrentPackage.Usrdefdate3.ToShortDateString();
                                break;
                            case "usrdefdate4":
                                ctrl.Text = this.CurrentPackage.Usrdefdate4.ToShortDateString();
                                break;
                            case "usrdefdate5":
                                ctrl.Text = this.CurrentPackage.Usrdefdate5.ToShortDateString();
                                break;
                            case "usrdefnumber1":
                                ctrl.Text = double.Parse(this.CurrentPackage.Usrdefnumber1.ToString()).ToString();
                                break;
                            case "usrdefnumber2":
                                ctrl.Text = double.Parse(this.CurrentPackage.Usrdefnumber2.ToString()).ToString();
                                break;
                            case "usrdefnumber3":
                                ctrl.Text = double.Parse(this.CurrentPackage.Usrdefnumber3.ToString()).ToString();
                                break;
                            case "usrdefnumber4":
                                ctrl.Text = double.Parse(this.CurrentPackage.Usrdefnumber4.ToString()).ToString();
                                break;
                            case "usrdefnumber5":
                                ctrl.Text = double.Parse(this.CurrentPackage.Usrdefnumber5.ToString()).ToString();
                                break;
                            case "usrdeftext1":
                                ctrl.Text = this.CurrentPackage.Usrdeftext1;
                                break;
                            case "usrdeftext2":
                                ctrl.Text = this.CurrentPackage.Usrdeftext2;
                                break;
                            case "usrdeftext3":
                                ctrl.Text = this.CurrentPackage.Usrdeftext3;
                                break;
                            case "usrdeftext4":
                                ctrl.Text = this.CurrentPackage.Usrdeftext4;
                                break;
                            case "usrdeftext5":
                                ctrl.Text = this.CurrentPackage.Usrdeftext5;
                                break;
                            case "usrdeftext6":
                                ctrl.Text = this.CurrentPackage.Usrdeftext6;
                                break;
                            case "usrdeftext7":
                                ctrl.Text = this.CurrentPackage.Usrdeftext7;
                                break;
                            case "usrdeftext8":
                                ctrl.Text = this.CurrentPackage.Usrdeftext8;
                                break;
                            case "usrdeftext9":
                                ctrl.Text = this.CurrentPackage.Usrdeftext9;
                                break;
                            case "usrdeftext10":
                                ctrl.Text = this.CurrentPackage.Usrdeftext10;
                                break;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Edit-mode counterpart of SetReadOnlyValues: for each definition that has an editor of
        /// the same name, it passes the matching CurrentPackage value to SetValueToControl. The
        /// package properties are read outside that method's catch, so a null CurrentPackage throws
        /// here.
        /// </summary>
        private void IntializeCustomValueForEdit(List<Control> editableCtrlList)
        {
            this.CustomFieldList.ForEach(cust =>
            {
                var ctrl = editableCtrlList.Where(p => p.Name == cust.Field).FirstOrDefault();
                if (ctrl != null)
                {
                    switch (cust.Field)
                    {
                        case "usrdefdate1":
                            SetValueToControl(this.CurrentPackage.Usrdefdate1, ctrl);
                            break;
                        case "usrdefdate2":
                            SetValueToControl(this.CurrentPackage.Usrdefdate2, ctrl);
                            break;
                        case "usrdefdate3":
                            SetValueToControl(this.CurrentPackage.Usrdefdate3, ctrl);
                            break;
                        case "usrdefdate4":
                            SetValueToControl(this.CurrentPackage.Usrdefdate4, ctrl);
                            break;
                        case "usrdefdate5":
                            SetValueToControl(this.CurrentPackage.Usrdefdate5, ctrl);
                            break;
                        case "usrdefnumber1":
                            SetValueToControl(this.CurrentPackage.Usrdefnumber1, ctrl);
                            break;
                        case "usrdefnumber2":
                            SetValueToControl(this.CurrentPackage.Usrdefnumber2, ctrl);
                            break;
                        case "usrdefnumber3":
                            SetValueToControl(this.CurrentPackage.Usrdefnumber3, ctrl);
                            break;
                        case "usrdefnumber4":
                            SetValueToControl(this.CurrentPackage.Usrdefnumber4, ctrl);
                            break;
                        case "usrdefnumber5":
                            SetValueToControl(this.CurrentPackage.Usrdefnumber5, ctrl);
                            break;
                        case "usrdeftext1":
                            SetValueToControl(this.CurrentPackage.Usrdeftext1, ctrl);
                            break;
                        case "usrdeftext2":
                            SetValueToControl(this.CurrentPackage.Usrdeftext2, ctrl);
                            break;
                        case "usrdeftext3":
                            SetValueToControl(this.CurrentPackage.Usrdeftext3, ctrl);
                            break;
                        case "usrdeftext4":
                            SetValueToControl(this.CurrentPackage.Usrdeftext4, ctrl);
                            break;
                        case "usrdeftext5":
                            SetValueToControl(this.CurrentPackage.Usrdeftext5, ctrl);
                            break;
                        case "usrdeftext6":
                            SetValueToControl(this.CurrentPackage.Usrdeftext6, ctrl);
                            break;
                        case "usrdeftext7":
                            SetValueToControl(this.CurrentPackage.Usrdeftext7, ctrl);
                            break;
                        case "usrdeftext8":
                            SetValueToControl(this.CurrentPackage.Usrdeftext8, ctrl);
                            break;
                        case "usrdeftext9":
                            SetValueToControl(this.CurrentPackage.Usrdeftext9, ctrl);
                            break;
                        case "usrdeftext10":
                            SetValueToControl(this.CurrentPackage.Usrdeftext10, ctrl);
                            break;
                    }
                }
            });
        }

        /// <summary>
        /// Applies one value to an editor according to its type. An editable combo takes the text.
        /// A fixed-list combo selects the first item whose Value equals value.ToString() and keeps
        /// its current selection if none does. A date picker takes the value only when it is a
        /// boxed DateTime. A numeric box gets the double-normalized text, and anything else gets
        /// ToString. Errors, such as a null value or an unparsable number, are logged and not
        /// rethrown, so one bad field does not stop the rest.
        /// </summary>
        private void SetValueToControl(object value, Control ctrl)
        {
            try
            {
                if (ctrl is ComboBox)
                {
                    if ((ctrl as ComboBox).DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        ctrl.Text = value.ToString();
                    }
                    else
                    {
                        // Items must be WtCustomValue, as bound by CreateCustomTextField; any
                        // other item type makes Cast throw, and the catch logs it.
                        var sp = (ctrl as ComboBox).Items.Cast<WtCustomValue>().Where(i => i.Value == value.ToString()).FirstOrDefault();
                        if (sp != null)
                        {
                            (ctrl as ComboBox).SelectedItem = sp;
                        }
                    }
                }
                else if (ctrl is DateTimePicker)
                {
                    if ((value as DateTime?).HasValue)
                    {
                        (ctrl as DateTimePicker).Value = ((DateTime?)value).Value;
                    }
                }
                else if (ctrl is NumericTextBox)
                {
                    ctrl.Text = double.Parse(value.ToString()).ToString();
                }
                else
                {
                    ctrl.Text = value.ToString();
                }
            }
            catch (System.Exception ex)
            {
                PelmeviaLogger.Log(WtLogLevel.Error, ex.ToString());
            }


        }

        /// <summary>
        /// Collects, tab by tab and in control order, every control whose type is one of the editor
        /// types; names are not checked.
        /// </summary>
        public List<Control> GetAllEditableCtls(List<TabPage> tabPages)
        {
            List<Control> editableCtrlList = new List<Control>();

            tabPages.ForEach(tab =>
            {
                for (int control = 0; control < tab.Controls.Count; control++)
                {
                    Control ctrl = tab.Controls[control];
                    if (ctrl is ComboBox || ctrl is TextBox || ctrl is NumericTextBox ||
                        ctrl is NumericUpDown || ctrl is DateTimePicker)
                        editableCtrlList.Add(tab.Controls[control]);
                }
            });

            return editableCtrlList;
        }

        /// <summary>
        /// Collects every control whose Name does not start with "lbl"; on read-only pages that
        /// leaves the value labels named after their fields.
        /// </summary>
        private List<Control> GetAllReadOnlyValues(List<TabPage> tabPages)
        {
            List<Control> readonlyCtlList = new List<Control>();

            tabPages.ForEach(tab =>
            {
                for (int control = 0; control < tab.Controls.Count; control++)
                {
                    if (!tab.Controls[control].Name.StartsWith("lbl"))
                    {
                        readonlyCtlList.Add(tab.Controls[control]);
                    }
                }
            });
            return readonlyCtlList;
        }

        /// <summary>
        /// Used in Add mode only: each combo box gets its default, and other editors keep the empty
        /// text they were created with.
        /// </summary>
        private void InitializeComboBoxDefault(List<Control> editableCtrlList)
        {
            editableCtrlList.ForEach(cb =>
            {
                if (cb is ComboBox)
                {
                    SetDefaultComboBoxValue(cb as ComboBox);
                }
            });
        }

        /// <summary>
        /// Selects the item whose index CreateCustomTextField stored in Tag, and ignores an index
        /// outside 0 to Items.Count - 1. With no Tag, the combo is cleared to no selection and
        /// empty text, undoing any selection made when it was bound.
        /// </summary>
        public void SetDefaultComboBoxValue(ComboBox combo)
        {
            if (combo.Tag != null)
            {
                int index = -1;

                // Tag is parsed from its text, so it must hold an integer; anything else raises a
                // FormatException to the caller.
                index = int.Parse(combo.Tag.ToString());

                if (index > -1 && index < combo.Items.Count)
                {
                    combo.SelectedIndex = index;
                }
            }
            else
            {
                combo.SelectedIndex = -1;
                combo.Text = string.Empty;
            }
        }

    }

}
