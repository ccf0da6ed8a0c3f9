/*
 * Loads a table of translated texts keyed by TransID, with one column per language, from an XML
 * file whose path comes from RegistryIO. If no file exists, a table with only a Default language
 * is created and written first. Callers choose a language with SetLanguage, fetch texts with Get,
 * add or drop language columns, and write changes back with Save.
 */
using System;
using System.Text;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using JaltaVan.Deco.UDCP.Logging;

namespace JaltaVan.Deco.UDCP.Config
{
	public static class Translation
	{
		private static DataSet _dtsTranslation;
		private static DataTable _dtLanguages;
		private static DataTable _dtTranslations;

		private static string TranslationFile;

		#region Public Variables and Methods
		public static DataTable Languages
		{
			get {return _dtLanguages;}
		}

		public static DataTable Translations
		{
			get {return _dtTranslations;}
		}


        /// <summary>
        /// Holds the column that Get reads; SetLanguage sets it, either to a listed language or to
        /// "Default".
        /// </summary>
        private static string _Language;
		public static void SetLanguage(string Language)
		{
            // A name not found in Languages falls back to "Default" instead of leaving the
            // language unset.
            DataRow[] dr = _dtLanguages.Select("LangName = '"+EscapeFilter(Language)+"'");
            if (dr.GetUpperBound(0) >= 0)
            {
                _Language = Language;
            }
            else 
			{
                _Language = "Default";
            }	
		}
		#endregion

		#region Private Variables and Methods

		static Translation()
		{
            TranslationFile = (string)RegistryIO.ReadDriverKey("Translations", Application.StartupPath + "\\Translations.xml");

            try
            {
                if (File.Exists(TranslationFile))
                {
                    _dtsTranslation = new DataSet("TranslationSet");
                    _dtsTranslation.ReadXml(TranslationFile);
                    _dtLanguages = _dtsTranslation.Tables["Languages"];
                    _dtTranslations = _dtsTranslation.Tables["Translations"];

                    // Each listed language gets a Translations column if the file lacked one, so
                    // Get and SetLanguage agree on the available columns.
                    foreach (DataRow dr in _dtLanguages.Rows)
                    {
                        if (!_dtTranslations.Columns.Contains(dr["LangName"].ToString()))
                        {
                            _dtTranslations.Columns.Add(dr["LangName"].ToString());
                        }
                    }
                }
                else
                {
                    // With no file present, a table holding only the "Default" language is built
                    // and written at once with its schema, so the next start reads the empty
                    // Translations table back.
                    CreateTranslationTable();
                    SetDefaultValues();

                    XmlTextWriter writer = new XmlTextWriter(TranslationFile, Encoding.UTF8);
                    writer.Formatting = Formatting.Indented;
                    writer.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
                    _dtsTranslation.WriteXml(writer, XmlWriteMode.WriteSchema);
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                Log.Write(new LogEntry(LogEntry.Types.Error, "TRANSLATION", "INIT", "Error: " + ex.Message));
                // Throwing from a static constructor makes the type unusable for the rest of the
                // process, so a failed load stops every use of Translation.
                throw new Exception("Fatal Error", ex);
            }
		}

		private static string EscapeFilter(string value)
		{
			// Doubles single quotes so the name fits inside a quoted filter literal: O'Neil
			// becomes O''Neil.
			return value == null ? null : value.Replace("'", "''");
		}

		private static void CreateTranslationTable()
		{
            _dtsTranslation = new DataSet("TranslationSet");
            _dtLanguages = new DataTable("Languages");
            // LangName cannot be null, so a language row must always have a name.
            DataColumn c = new DataColumn("LangName", Type.GetType("System.String"));
            c.AllowDBNull = false;
            _dtLanguages.Columns.AddRange(new DataColumn[] { c });
            _dtsTranslation.Tables.Add(_dtLanguages);

            _dtTranslations = new DataTable("Translations");

            // TransID cannot be null; each text row needs an ID for Get to find it.
            DataColumn transIDColumn = new DataColumn("TransID", Type.GetType("System.Int64"));
            transIDColumn.AllowDBNull = false;

            DataColumn defaultColumn = new DataColumn("Default", Type.GetType("System.String"));
            defaultColumn.AllowDBNull = true;

            _dtTranslations.Columns.AddRange(new DataColumn[] { transIDColumn, defaultColumn });

            _dtsTranslation.Tables.Add(_dtTranslations);
        }

        private static void SetDefaultValues()
        {
            DataRow dr = _dtLanguages.NewRow();
            dr["LangName"] = "Default";
            _dtLanguages.Rows.Add(dr);
        }

		public static void AddLanguage(string Language)
		{
			DataRow dr = _dtLanguages.NewRow();
			dr["LangName"] = Language;
			_dtLanguages.Rows.Add(dr);

            DataColumn languageColumn = new DataColumn(Language, Type.GetType("System.String"));
            languageColumn.AllowDBNull = true;
			_dtTranslations.Columns.Add(languageColumn);

            foreach (DataRow dr2 in _dtTranslations.Rows)
            {
                // A new language starts as a copy of the Default text in every existing row.
                dr2[Language] = dr2["Default"];
            }
        }

		public static void DeleteLanguage(string Language)
		{
			// The comparison ignores case, so "Default" in any casing is never removed.
			if (Language.ToLower() != "default")
			{
				foreach (DataRow dr in _dtLanguages.Select("LangName='" + EscapeFilter(Language) + "'"))
				{
					_dtLanguages.Rows.Remove(dr);
				}

				// The column is removed by its exact name, while the rows were matched through the
				// filter.
				_dtTranslations.Columns.Remove(Language);
			}
		}

		public static void Save()
		{
			// Unlike the first write in the static constructor, this writes without the indented
			// writer; the schema goes with it, so an empty Translations table is read back.
			_dtsTranslation.WriteXml(TranslationFile, XmlWriteMode.WriteSchema);
		}

		public static string Get(int TransID)
		{
			// Only the first matching row is used; an unknown ID gives an empty string.
			DataRow[] dr = _dtTranslations.Select("TransID = '"+TransID.ToString()+"'");
			if (dr.GetUpperBound(0) >= 0) 
			{
				return dr[0][_Language].ToString();
			}
			else
			{
				return String.Empty;
			}
		}

		#endregion
	
	}
}
