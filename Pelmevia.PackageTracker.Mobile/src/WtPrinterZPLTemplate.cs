/*
 * Holds a ZPL label template, fills in its placeholders and hands back the text to print.
 * LoadTemplate reads a template file that lists placeholder names on the lines before the first
 * line starting with ^XA; if reading fails, LoadDefaultTemplate supplies a built-in template for
 * the two known file names. Callers then call SetValue for each placeholder and GetString for the
 * result. Reload restores the unfilled template so the next label can be filled. PrintTemplateFile
 * must be set before the parameterless LoadTemplate is called.
 */
using System;
using System.Data.SqlServerCe;
using System.Collections;
using System.IO;
using System.Reflection;

namespace Pelmevia.PackageTracker.Mobile
{
    public class WtPrinterZPLTemplate
    {
        /// <summary>
        /// File names that have built-in defaults; LoadDefaultTemplate compares PrintTemplateFile
        /// against these exactly.
        /// </summary>
        public static string ITEMLABELTEMPLATEFILE = "i_ItemNumber.txt";
        public static string ADDTRANLABELTEMPLATEFILE = "i_AddTran.txt";



        public String PrintTemplateFile
        {
            get
            {
                return this.m_PrintTemplateFile;
            }
            set
            {
                this.m_PrintTemplateFile = value;
            }
        }

        public String GetString()
        {
            return this.m_sPrintString;
        }


        /// <summary>
        /// Replaces every occurrence of sKey in the current print string, but only if sKey is a
        /// registered placeholder name; unknown keys are ignored. Replacements accumulate, so
        /// filling a second label needs Reload first, or the placeholders will already be gone.
        /// </summary>
        public void SetValue(String sKey, String sVal)
        {

            try
            {
                // do not want access violation
                if (m_TemplateNames.Contains(sKey))
                {
                    String sTemp = m_sPrintString.Replace(sKey, sVal);
                    this.m_sPrintString = sTemp;
                }
            }
            catch (Exception)
            {
            }
        }

        public void Reload()
        {
            this.m_sPrintString = this.m_sPrintTemplate;
        }

        /// <summary>
        /// Used as the fallback when the template file cannot be read; for any other file name,
        /// nothing is loaded.
        /// </summary>
        public void LoadDefaultTemplate()
        {
            if (this.m_PrintTemplateFile == ITEMLABELTEMPLATEFILE)
            {
                m_sPrintString = "^XA^MD20^FO47,47^A0N,40,20^BCN,120,Y,N,N,A^FR^FD#TRACKINGNUMBER#^XZ";
                m_sPrintTemplate = m_sPrintString;
                m_TemplateNames.Add("#TRACKINGNUMBER#");
            }
            else if (this.m_PrintTemplateFile == ADDTRANLABELTEMPLATEFILE)
            {
                m_sPrintString = "^XA^FO47,47^CI0^A0N,40,20^FR^FD#DESC#^FS^FO47,90^BY2,2.0,60^BCN,60,Y,N,N^FR^FD>:#ITEMNUMBER#^FS^FO47,155^CI0^A0N,40,20^FR^FD#LOCATION#^FS^XZ";
                m_sPrintTemplate = m_sPrintString;
                m_TemplateNames.Add("#ITEMNUMBER#");
                m_TemplateNames.Add("#DESC#");
                m_TemplateNames.Add("#LOCATION#");

            }
                       
        }

        public void LoadTemplate()
        {
            // The template file is looked for in the directory of the running assembly; a trailing
            // backslash is added only when it is missing.
            String sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            if (sPath.EndsWith(@"\") == false) sPath += @"\";

            sPath += m_PrintTemplateFile;
            LoadTemplate(sPath);
        }

        /// <summary>
        /// Blank lines are skipped. For example, a file with #ITEMNUMBER#, an empty line, then
        /// ^XA...^XZ registers one name and stores the ^XA text. If no line starts with ^XA, the
        /// template ends up empty.
        /// </summary>
        public void LoadTemplate(String sTemplateName)
        {
            m_sPrintTemplate = "";

            try
            {
                StreamReader oReader = new
                     StreamReader(sTemplateName);

                String sLine = "";
                Boolean bFlag = true;

                while (bFlag && (sLine = oReader.ReadLine()) != null)
                {
                    if (sLine.IndexOf("^XA") != 0) // "^XA" deliminator
                    {
                        if (sLine.Trim().Length > 0)
                        {
                            m_TemplateNames.Add(sLine);
                        }
                    }
                    else // Non-template
                    {
                        bFlag = false;
                        m_sPrintTemplate += sLine;
                    }
                }

                // ReadLine dropped the ^XA line's line break, so that line is joined directly to
                // the rest of the file, which keeps its own line breaks.
                m_sPrintTemplate += oReader.ReadToEnd();
                m_sPrintString = m_sPrintTemplate;

                oReader.Close();
            }
            catch (Exception)
            {
                // Any read error, such as a missing file, falls back to the built-in template;
                // names read before the error stay registered.
                this.LoadDefaultTemplate();
            }
        }


        private String m_PrintTemplateFile = "";

        private String m_sPrintString = "";
        private String m_sPrintTemplate = "";
        /// <summary>
        /// Placeholder names accepted by SetValue; filled by LoadTemplate or LoadDefaultTemplate
        /// and never cleared.
        /// </summary>
        private ArrayList m_TemplateNames = new ArrayList();


    }
}
