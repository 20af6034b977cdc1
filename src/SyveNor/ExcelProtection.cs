using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.ExtendedProperties;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace SyveNor
{
    /**
     * This class that deals with Excel Protection
     */
    public class ExcelProtection:System.IDisposable
    {

        public String FileName { get; private set; }

        public void EditExcelWorkbookProtection()
        {
            bool isCurrentlyPwdProtected;
            String CurrentPassword;
            bool wkbStructureProtection,wkbWindowsProtection;

            // Get the current state of the workbook protection
            Dictionary<string, KeyValuePair<Worksheet, SheetProtection>> sheetsState=this.SheetsProtectionState;
            this.WorkbookProtectionState(out isCurrentlyPwdProtected, out CurrentPassword, out wkbStructureProtection, out wkbWindowsProtection);
            // Prepare the input for the dialog box
            Dictionary<string, KeyValuePair<string, SpreadsheetProtectionFlag>> sheetsInfo = new Dictionary<string, KeyValuePair<string, SpreadsheetProtectionFlag>>();
            foreach (var sheetName in sheetsState.Keys)
            {
                SpreadsheetProtectionFlag appliedFlags = SpreadsheetProtectionFlag.NotSelected;
                var pagePro = sheetsState[sheetName];
                SheetProtection sheetPro = pagePro.Value;
                string curPassword = null;
                if (sheetPro != null)
                {
                    if (sheetPro.SelectLockedCells == null || sheetPro.SelectLockedCells == false) appliedFlags |= SpreadsheetProtectionFlag.SelectLockedCells;
                    if (sheetPro.SelectUnlockedCells== null || sheetPro.SelectUnlockedCells == false) appliedFlags |= SpreadsheetProtectionFlag.SelectUnlockedCells;
                    if (sheetPro.FormatCells!=null && sheetPro.FormatCells == false) appliedFlags |= SpreadsheetProtectionFlag.FormatCells;
                    if (sheetPro.FormatColumns!=null && sheetPro.FormatColumns == false) appliedFlags |= SpreadsheetProtectionFlag.FormatColumns;
                    if (sheetPro.FormatRows!=null && sheetPro.FormatRows == false) appliedFlags |= SpreadsheetProtectionFlag.FormatRows;
                    if (sheetPro.InsertColumns!=null && sheetPro.InsertColumns == false) appliedFlags |= SpreadsheetProtectionFlag.InsertColumns;
                    if (sheetPro.InsertHyperlinks!=null && sheetPro.InsertHyperlinks == false) appliedFlags |= SpreadsheetProtectionFlag.InsertHyperlinks;
                    if (sheetPro.InsertRows!=null && sheetPro.InsertRows == false) appliedFlags |= SpreadsheetProtectionFlag.InsertRows;
                    if (sheetPro.DeleteColumns!=null && sheetPro.DeleteColumns == false) appliedFlags |= SpreadsheetProtectionFlag.DeleteColumns;
                    if (sheetPro.DeleteRows!=null && sheetPro.DeleteRows == false) appliedFlags |= SpreadsheetProtectionFlag.DeleteRows;
                    if (sheetPro.Sort!=null && sheetPro.Sort == false) appliedFlags |= SpreadsheetProtectionFlag.Sort;
                    if (sheetPro.AutoFilter != null && sheetPro.AutoFilter == false) appliedFlags |= SpreadsheetProtectionFlag.AutoFilter;
                    if (sheetPro.PivotTables!=null && sheetPro.PivotTables == false) appliedFlags |= SpreadsheetProtectionFlag.PivotTables;
                    if (sheetPro.Objects == null || sheetPro.Objects==false) appliedFlags |= SpreadsheetProtectionFlag.Objects;
                    if (sheetPro.Scenarios==null || sheetPro.Scenarios == false) appliedFlags |= SpreadsheetProtectionFlag.Scenarios;
                    if (sheetPro.Sheet!=null && sheetPro.Sheet == true) appliedFlags |= SpreadsheetProtectionFlag.Sheet;
                    
                    curPassword = sheetPro.Password;

                    if (null == curPassword && appliedFlags == 0)
                    {
                        curPassword = "";
                        appliedFlags = SpreadsheetProtectionFlag.NoProtection;
                    }
                }
                else
                {
                    curPassword = "";
                    appliedFlags = SpreadsheetProtectionFlag.NoProtection;
                }

                sheetsInfo.Add(sheetName, new KeyValuePair<string,SpreadsheetProtectionFlag>(curPassword,appliedFlags));
            }

            // Prepare the WorkbookProtection Dialog box
            ExcelWorkSheetProtectionDlg wsDlg = new ExcelWorkSheetProtectionDlg();
            wsDlg.SpreasheetProtectionInfo = sheetsInfo;
            workbookProtectionInfo wInfo=new workbookProtectionInfo();
            wInfo.NewPassword = null;
            wInfo.worksheetPasswordAction = WorksheetPasswordAction.KeepExistingPassword;
            wInfo.isCurrentlyPwdProtected = isCurrentlyPwdProtected;
            wInfo.wkbStructureProtection = wkbStructureProtection;
            wInfo.wkbWindowsProtection = wkbWindowsProtection;
            wsDlg.WorkbookProtectionInfo = wInfo;
            wsDlg.FreezeStatus();

            // Display the Workbook protection dialog box
            System.Windows.Forms.DialogResult dlgResult=wsDlg.ShowDialog();
            if (dlgResult == System.Windows.Forms.DialogResult.OK)
            {
                // Read the user choices
                if (wsDlg.WorkbookProtectionChanged) // Workbook protection has been changed by the user
                {
                    // Read what has been chosen in the WorkBook Protection Dialog box
                    var userInputInfo=wsDlg.WorkbookProtectionInfo;
                    if (userInputInfo.worksheetPasswordAction == WorksheetPasswordAction.RemovePassword
                        && userInputInfo.wkbStructureProtection== false
                        && userInputInfo.wkbWindowsProtection==false)
	                {
                        this.RemoveWorkbookProtection();
                    }
                    else
                    { 
                    switch (userInputInfo.worksheetPasswordAction)
                    {
                            case WorksheetPasswordAction.RemovePassword:
                            {
                                this.ProtectWorkbook(null,userInputInfo.wkbStructureProtection,userInputInfo.wkbWindowsProtection,true);
                                break;
                            }
                            case WorksheetPasswordAction.ChangePassword:
                            {
                                this.ProtectWorkbook(userInputInfo.NewPassword, userInputInfo.wkbStructureProtection, userInputInfo.wkbWindowsProtection, false);
                                break;
                            }
                            case WorksheetPasswordAction.KeepExistingPassword:
                            {
                                this.ProtectWorkbook(CurrentPassword, userInputInfo.wkbStructureProtection, userInputInfo.wkbWindowsProtection, true);
                                break;
                            }
                    }
                }
                }

                // Are there any changes in the Worksheet Protection?
                Dictionary<string, KeyValuePair<string, SpreadsheetProtectionFlag>> newSheetProtection = wsDlg.SpreasheetProtectionInfo;
                foreach (var curSheetName in newSheetProtection.Keys)
                {
                    var curSheetInfo = newSheetProtection[curSheetName];
                    string newPassword = curSheetInfo.Key;
                    SpreadsheetProtectionFlag curFlags = curSheetInfo.Value;
                    SheetProtection newState;

                    // Should protection be removed? This means, no flag should be checked
                    if ((curFlags & SpreadsheetProtectionFlag.NoProtection) == SpreadsheetProtectionFlag.NoProtection)
                    {
                        LogServices.Log.LogThis("Remove Protection" + curSheetName + "&",LogServices.eloglevel.trace);

                        // Then remove the protection
                        if (sheetsState.ContainsKey(curSheetName))
                        {
                            SheetProtection curSheetPro = sheetsState[curSheetName].Value;
                            if (curSheetPro != null)
                                curSheetPro.Remove();
                        }
                        continue;
                    }

                    // Protection should be added?
                    // New protection. Turn everything on
                    newState = new SheetProtection();
                    if ((curFlags & SpreadsheetProtectionFlag.SelectLockedCells) == 0) newState.SelectLockedCells =new BooleanValue(true);
                    if ((curFlags & SpreadsheetProtectionFlag.SelectUnlockedCells) == 0) newState.SelectUnlockedCells=new BooleanValue(true);
                    if ((curFlags & SpreadsheetProtectionFlag.AutoFilter) == SpreadsheetProtectionFlag.AutoFilter) newState.AutoFilter=new BooleanValue(false);
                    if ((curFlags & SpreadsheetProtectionFlag.DeleteColumns) == SpreadsheetProtectionFlag.DeleteColumns) newState.DeleteColumns= new BooleanValue(false);
                    if ((curFlags & SpreadsheetProtectionFlag.DeleteRows) == SpreadsheetProtectionFlag.DeleteRows) newState.DeleteRows=new BooleanValue(false);
                    if ((curFlags & SpreadsheetProtectionFlag.FormatCells) == SpreadsheetProtectionFlag.FormatCells) newState.FormatCells=new BooleanValue(false);
                    if ((curFlags & SpreadsheetProtectionFlag.FormatColumns) == SpreadsheetProtectionFlag.FormatColumns) newState.FormatColumns=new BooleanValue(false);
                    if ((curFlags & SpreadsheetProtectionFlag.FormatRows) == SpreadsheetProtectionFlag.FormatRows) newState.FormatRows=new BooleanValue(false);
                    if ((curFlags & SpreadsheetProtectionFlag.InsertColumns) == SpreadsheetProtectionFlag.InsertColumns) newState.InsertColumns=new BooleanValue(false);
                    if ((curFlags & SpreadsheetProtectionFlag.InsertHyperlinks) == SpreadsheetProtectionFlag.InsertHyperlinks) newState.InsertHyperlinks=new BooleanValue(false);
                    if ((curFlags & SpreadsheetProtectionFlag.InsertRows) == SpreadsheetProtectionFlag.InsertRows) newState.InsertRows=new BooleanValue(false);
                    if ((curFlags & SpreadsheetProtectionFlag.PivotTables) == SpreadsheetProtectionFlag.PivotTables) newState.PivotTables=new BooleanValue(false);
                    if ((curFlags & SpreadsheetProtectionFlag.Sort) == SpreadsheetProtectionFlag.Sort) newState.Sort=new BooleanValue(false);
                    newState.Sheet=new BooleanValue(true);
                    if ((curFlags & SpreadsheetProtectionFlag.Objects) == 0) newState.Objects = new BooleanValue(true);
                    if ((curFlags & SpreadsheetProtectionFlag.Scenarios) == 0) newState.Scenarios = new BooleanValue(true);
                    
                    if (sheetsState.ContainsKey(curSheetName))
                    {
                        var wkSheet=sheetsState[curSheetName].Key;
                        if ((curFlags & SpreadsheetProtectionFlag.RemoveExistingPassword) == SpreadsheetProtectionFlag.RemoveExistingPassword)
                        {
                            LogServices.Log.LogThis("Remove existing password" + curSheetName + "&",LogServices.eloglevel.trace);
                            this.ProtectSheet(newState, null, false);
                        }
                        else if ((curFlags & SpreadsheetProtectionFlag.KeepExistingPassword) == SpreadsheetProtectionFlag.KeepExistingPassword)
                        {
                            LogServices.Log.LogThis("Keep existing password" + curSheetName + "&", LogServices.eloglevel.trace);
                            this.ProtectSheet(newState, newPassword, false);
                        }
                        else // change password to a new one
                        {
                            LogServices.Log.LogThis("Change existing password" + curSheetName + "&", LogServices.eloglevel.trace);
                            this.ProtectSheet(newState, newPassword, true);
                        }
                        this.AddProtectionToWorksheet(wkSheet, newState);
                    }
                    else
                        throw new Exception("Sheet not found in the Spreadsheet document");
                }
            }
            wsDlg.Dispose();
        }

        public ExcelProtection(String fileName, bool isEditable)
        {
            FileName = fileName;
            OpenSettings args=new OpenSettings();
            args.AutoSave = isEditable;
            args.MaxCharactersInPart = 0L;
            spreadsheetDocument = SpreadsheetDocument.Open(FileName, isEditable, args);
        }

        public void Dispose()
        {
            spreadsheetDocument.Close();
            spreadsheetDocument.Dispose();
            GC.Collect();
        }

        public SheetProtection AddProtectionToWorksheet(Worksheet wks)
        {
            SheetProtection s = new SheetProtection();
            SheetProtectionSetDefaults(s);
            wks.Append(s);
            return s;
        }

        public SheetProtection AddProtectionToWorksheet(Worksheet wks,SheetProtection sheetProtection)
        {
            // Remove any sheet protection
            SheetProtection currentSP = null;
            OpenXmlElement insertPoint=null;
            foreach (var elm in wks.Elements())
            {
                currentSP = elm as SheetProtection;
                if (currentSP != null)
                {
                    insertPoint = currentSP.NextSibling(); // where is the protection defined on the table?
                    break;
                }
            }

            if (currentSP != null)
                currentSP.Remove();

            if (insertPoint!=null)
                wks.InsertBefore(sheetProtection,insertPoint);
            else if (wks.Elements<SheetData>().Count() > 0)
                wks.InsertAfter(sheetProtection, wks.Elements<SheetData>().Last());
            else if (wks.Elements<Columns>().Count() > 0)
                wks.InsertAfter(sheetProtection, wks.Elements<Columns>().Last());
            else if (wks.Elements<SheetFormatProperties>().Count() > 0)
                wks.InsertAfter(sheetProtection, wks.Elements<SheetFormatProperties>().Last());
            else if (wks.Elements<SheetViews>().Count() > 0)
                wks.InsertAfter(sheetProtection, wks.Elements<SheetViews>().Last());
            else if (wks.Elements<SheetDimension>().Count() > 0)
                wks.InsertAfter(sheetProtection, wks.Elements<SheetDimension>().Last());
            else if (wks.Elements<SheetProperties>().Count() > 0)
                wks.InsertAfter(sheetProtection, wks.Elements<SheetProperties>().Last());
            
            return sheetProtection;
        }  

        /// <summary>
        ///  Set the default values for the protection flags
        /// </summary>
        /// <param name="sheetProtection"></param>
        private void SheetProtectionSetDefaults(SheetProtection sheetProtection)
        {
            sheetProtection.SelectLockedCells= true;
            sheetProtection.SelectUnlockedCells = true;
            sheetProtection.FormatCells = null;
            sheetProtection.FormatColumns = null;
            sheetProtection.FormatRows = null;
            sheetProtection.InsertColumns = null;
            sheetProtection.InsertRows = null;
            sheetProtection.InsertHyperlinks = null;
            sheetProtection.DeleteColumns = null;
            sheetProtection.DeleteRows = null;
            sheetProtection.Sort = null;
            sheetProtection.AutoFilter = null;
            sheetProtection.PivotTables = null;

            sheetProtection.Objects = true;
            sheetProtection.Scenarios = true;
            sheetProtection.Sheet = true;
        }

        public void ProtectSheet(SheetProtection sheetProtection,String Password,bool HashPassword)
        {
            if (HashPassword)
            {
                sheetProtection.Password = hashPassword(Password);
                return;
            }

            if (Password == null)
            {
                IList<OpenXmlAttribute> attributes = sheetProtection.GetAttributes();
                foreach (OpenXmlAttribute a in attributes)
                {
                    if (a.LocalName == "password")
                    {
                        sheetProtection.RemoveAttribute(a.LocalName, a.NamespaceUri);
                        break;
                    }

                }
            }

            sheetProtection.Password = Password;
        }

        public Dictionary<string, KeyValuePair<Worksheet, SheetProtection>> SheetsProtectionState
        {
            get
            {
                Dictionary<string, KeyValuePair<Worksheet, SheetProtection>> res=new Dictionary<string,KeyValuePair<Worksheet,SheetProtection>>();

                Workbook wb = spreadsheetDocument.WorkbookPart.Workbook;
                foreach (Sheet page in wb.Sheets)
                {
                    string pageName = page.Name;
                    string id = page.Id;
                    WorksheetPart wkSheetPart = (WorksheetPart)spreadsheetDocument.WorkbookPart.GetPartById(id);
                    Worksheet wkSheet = wkSheetPart.Worksheet;

                    SheetProtection sheetProtection = null;
                    foreach (OpenXmlElement elmSheet in wkSheet.Elements())
                    {
                        if (elmSheet as SheetProtection != null)
                        {
                            sheetProtection = (SheetProtection)elmSheet;
                            break;
                        }
                    }
                    res.Add(pageName,new KeyValuePair<Worksheet,SheetProtection>(wkSheet, sheetProtection));
                }
                return res;
            }
        }

        #region WORKBOOK PROTECTION
        public bool HasSpradsheetProtection
        {
            get
            {
                bool hasProtection = false;
                Workbook wb = spreadsheetDocument.WorkbookPart.Workbook;
                foreach (Sheet page in wb.Sheets)
                {
                    var workSheetPart = (WorksheetPart)spreadsheetDocument.WorkbookPart.GetPartById(page.Id);
                    hasProtection = (workSheetPart.Worksheet.GetFirstChild<SheetProtection>()) != null;
                    if (hasProtection)
                        break;
                }
                return hasProtection;
            }
        }

        /// <summary>
        /// Used to determine whether a Workbook is protected or not, and whether the protection is
        /// Only for Structures (All sheets of the Workbook) or for the Windows (All Windows of the workbook are closed after
        /// Use. 
        /// </summary>
        /// <returns>True if the Workbook is protected</returns>
        public bool HasWorkbookProtection
        {
            get
            {
                Workbook wkb = spreadsheetDocument.WorkbookPart.Workbook;
                var WkPro = wkb.WorkbookProtection;
                if (WkPro != null)
                {
                    if (WkPro.LockWindows == null || !WkPro.LockWindows.Value)
                    {
                       if (WkPro.LockStructure==null || !WkPro.LockStructure.Value)
                            return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Used to set the protection on a Workbook
        /// </summary>
        /// <param name="Password">String: Password to be input. To use the password as the one returned off WorkbookProtectionState, set the value to HashedPwd</param>
        /// <param name="LockStructure">If set, this locks both the workbook and all of its sheets</param>
        /// <param name="LockWindows">If set, this locks each time the workbook is opened</param>
        /// <param name="DoNotHash">Set this flag if the Password is not to be hashed. This is used to be able to set the hashed password as required</param>
        public void ProtectWorkbook(String Password, bool LockStructure, bool LockWindows, bool DoNotHash)
        {
            Workbook wkb = spreadsheetDocument.WorkbookPart.Workbook;
            WorkbookProtection wkbPro = wkb.WorkbookProtection;

            // If there is none, recreate a new one
            if (wkbPro==null)
            {
                wkbPro = new WorkbookProtection();
                wkb.WorkbookProtection = wkbPro;
            }

            wkbPro.LockStructure = new BooleanValue(LockStructure);
            wkbPro.LockWindows= new BooleanValue(LockWindows);
            if (DoNotHash)
                wkbPro.WorkbookPassword = Password;
            else
                wkbPro.WorkbookPassword = hashPassword(Password);
        }

        /// <summary>
        /// This method sets the out parameters to the state of the workbook protection.
        /// </summary>
        /// <param name="isPwdProtected">Set to true if Workbook has been password protected</param>
        /// <param name="LockStructure">State of the LockStructure flag</param>
        /// <param name="LockWindows">State of the LockWindows flag</param>
        public void WorkbookProtectionState(out bool isPwdProtected,out string HashedPwd, out bool LockStructure, out bool LockWindows)
        {
            Workbook wkb = spreadsheetDocument.WorkbookPart.Workbook;
            WorkbookProtection wkbPro = wkb.WorkbookProtection;

            if (wkbPro == null)
            {
                isPwdProtected = false;
                LockStructure = false;
                LockWindows = false;
                HashedPwd = null;
                return;
            }

            LockStructure = wkbPro.LockStructure != null && wkbPro.LockStructure.Value;
            LockWindows = wkbPro.LockWindows != null && wkbPro.LockWindows.Value;
            isPwdProtected = string.IsNullOrEmpty(wkbPro.WorkbookPassword)==false;
            HashedPwd = wkbPro.WorkbookPassword;
        }

        public void RemoveWorkbookProtection()
        {
            WorkbookPart wkbPart = null;
            Workbook wkb = null;
            WorkbookProtection wkbPro = null;

            if (this.spreadsheetDocument!=null)
                wkbPart =this.spreadsheetDocument.WorkbookPart;
            if (wkbPart!=null)
                wkb = wkbPart.Workbook;
            if (wkb!=null)
                wkbPro = wkb.WorkbookProtection;
            if (wkbPro != null)
            {
                wkbPro.LockRevision = null;
                wkbPro.LockStructure = null;
                wkbPro.LockWindows = null;
                wkbPro.WorkbookPassword = "";
            }

            if (this.spreadsheetDocument != null && this.spreadsheetDocument.ExtendedFilePropertiesPart !=null
                && this.spreadsheetDocument.ExtendedFilePropertiesPart.Properties!=null)
            {
                this.spreadsheetDocument.ExtendedFilePropertiesPart.Properties.DocumentSecurity = new DocumentSecurity("0");
            }
        }

        private static string hashPassword(String password)
        {
            int hashValue=0;
            byte [] bytePassword=Encoding.UTF8.GetBytes(password); 
            int count;

            // Calculate the password hash
            if (bytePassword.Length > 0)
            {
                for (count = bytePassword.Length; count != 0; count--)
                {
                    hashValue = ((hashValue >> 14) & 0x01) | ((hashValue << 1) & 0x7fff);
                    hashValue ^= bytePassword[count - 1];
                }
                hashValue = ((hashValue >> 14) & 0x01) | ((hashValue << 1) & 0x7fff);
                hashValue ^= bytePassword.Length;
                hashValue ^= 0xCE4B;
            }
            
            // Return the result
            return Convert.ToString(hashValue,16).ToUpper();
        }
        #endregion

        private SpreadsheetDocument spreadsheetDocument { get; set; }
    }
}
