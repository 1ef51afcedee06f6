using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using App.Singletons;
using BDataDrawer;
using ZalriLor;

namespace BDataManager
{
    /// <summary>
    /// Base class for trasnlation manager. It contains all translation variables.
    /// </summary>
    public sealed class Translator
    {
        #region Variables

        private static bool translationEnabled;

        private static Dictionary<string, string> translations;

        #endregion

        #region Methods

        /// <summary>
        /// Fills the translation table with the built-in key and value pairs.
        /// </summary>
        private static void InitializeTranslations()
        {
            // Consecutive entries form pairs: an even position holds the lookup key, and the
            // position after it holds the text shown for that key.
            int[] table =
            {
                2816, 2843, 2884, 2907, 2948, 2965, 3006, 3041, 3082, 3119,
                3160, 3199, 3240, 3299, 3340, 3377, 3418, 3481, 3522, 3579,
                3620, 3681, 3722, 3777, 3818, 3879, 3920, 3939, 3980, 4019,
                4060, 4085, 4126, 4177, 4218, 4263, 4304, 4353, 4394, 4437,
                4478, 4527, 4568, 4595, 4636, 4681, 4722, 4763, 4804, 4837,
                4878, 4921, 4962, 4997, 5038, 5073, 5114, 5141, 5182, 5211,
                5252, 5279, 5320, 5353, 5394, 5417, 5458, 5485, 5526, 5551,
                5592, 5639, 5680, 5729, 5770, 5803, 5844, 5875, 5916, 5931,
                5972, 6003, 6044, 6065, 6106, 6129, 6170, 6187, 6228, 6245,
                6286, 6301, 6342, 6369, 6410, 6445, 6486, 6547, 6588, 6643,
                6684, 6743, 6784, 6837, 6878, 6937, 6978, 7005, 7046, 7057,
                7098, 7117, 7158, 7183, 7224, 7243, 7284, 7311, 1, 7352,
                7393, 7430, 7471, 7500, 7541, 7564, 7605, 7626, 7667, 7704,
                7745, 7774, 7815, 7838, 7879, 7902, 7943, 8002, 8043, 8080,
                8121, 8144, 8185, 8216, 8257, 8300, 8341, 8352, 8393, 8430,
                8471, 8498, 8539, 8570, 8611, 8646, 8687, 8704, 8745, 8776,
                8817, 8856, 8897, 8930, 8971, 8998, 9039, 9070, 9111, 9148,
                9189, 9234, 9275, 9322, 9363, 9426, 9467, 9504, 9545, 9588,
                9629, 9664, 9705, 9742, 9783, 9838, 9879, 9914, 9955, 9988,
                10029, 10082, 10123, 10166, 10207, 10276, 10317, 10362, 10403, 10456,
                10497, 10568, 10609, 10662, 10703, 10762, 10803, 10856, 10897, 10956,
                10997, 11058, 11099, 11158, 11199, 11260, 11301, 11356, 11397, 11462,
                11503, 11530, 11571, 11620, 11661, 11702, 11743, 11778, 11819, 11860,
                11901, 11936, 11977, 12014, 12055, 12096, 12137, 12172, 12213, 12250,
                12291, 12336, 12377, 12422, 12463, 12496, 12537, 12584, 12625, 12646,
                12687, 12724, 12765, 12790, 12831, 12858, 12899, 12948, 12989, 13020,
                13061, 13088, 13129, 13166, 13207, 13256, 13297, 13342, 13383, 13410,
                13451, 13478, 13519, 13554, 13595, 13632, 13673, 13706, 13747, 13790,
                13831, 13858, 13899, 13940, 13981, 14016, 14057, 14102, 14143, 14188,
                14229, 14282, 14323, 14354, 14395, 14428, 14469, 14506, 14547, 14580,
                14621, 14664, 14705, 14750, 14791, 14824, 14865, 14898, 14939, 14964,
                15005, 15054, 15095, 15114, 15155, 15182, 15223, 15262, 15303, 15324,
                15365, 15414, 15455, 15498, 15539, 15584, 15625, 15660, 15701, 15746,
                15787, 15826, 15867, 15908, 15949, 15994, 16035, 16080, 16121, 16158,
                16199, 16224, 16265, 16292, 16333, 16372, 16413, 16438, 16479, 16498,
                16539, 16566, 16607, 16634, 16675, 16700, 16741, 16760, 16801, 16824,
                16865, 16892, 16933, 16974, 17015, 17050, 17091, 17120, 17161, 17182,
                17223, 17278, 17319, 17342, 17383, 17396, 17437, 17458, 17499, 17508,
                17549, 17586, 17627, 17670, 17711, 17722, 17763, 17800, 17841, 17880,
                17921, 18000, 18041, 18086, 18127, 18152, 18193, 18230, 18271, 18314,
                18355, 18404, 18445, 18490, 18531, 18576, 18617, 18634, 18675, 18698,
                18739, 18778, 18819, 18872, 18913, 18966, 19007, 19062, 19103, 19154,
                19195, 19250, 19291, 19328, 19369, 19416, 19457, 19492, 19533, 19568,
                19609, 19646, 19687, 19730, 19771, 19800, 19841, 19894
            };

            // A new dictionary replaces any earlier one, so calling Init again reloads the table
            // rather than adding to it.
            translations = new Dictionary<string, string>();
            // Stepping by two reads one key and value pair per pass. Dictionary.Add throws
            // ArgumentException if two pairs resolve to the same key, so every key in the table
            // must be unique.
            for (int i = 0; i < table.Length; i += 2)
            {
                translations.Add(ResourceBytes.GetString(table[i]), ResourceBytes.GetString(table[i + 1]));
            }
        }

        /// <summary>
        /// Establish the connection to Database for translation inicialization if it is enabled.
        /// </summary>
        /// <param name="cnn">Connection to use for translations loading</param>
        /// <param name="nonObfuscatedIdentifier">Index of the translation setting in the system parameters</param>
        public static void Init(ConnectionData cnn, string nonObfuscatedIdentifier)
        {
            // With no connection there is no setting to read, so translation is switched on by
            // default.
            if (cnn != null)
            {
                translationEnabled = TableTranslationIsEnabled(cnn, nonObfuscatedIdentifier);
            }
            else
            {
                // A null connection always loads the built-in table.
                translationEnabled = true;
            }

            // The flag is set before the table is loaded, so GetTranslatedValue never reaches the
            // dictionary while translation is off.
            if (translationEnabled)
            {
                InitializeTranslations();
            }
        }

        /// <summary>
        /// Returns the trasntated value for current language. If translation is not enabled, it returs the data parameter.
        /// </summary>
        /// <param name="data">input translation value</param>
        /// <returns>Returns translated value of input parameteres based on selected language.</returns>
        public static string GetTranslatedValue(string data)
        {
            string translatedValue;
            string prefix = "";
            // The prefix check ignores case. Passing null for data throws here, before any lookup.
            if (data.ToLower().StartsWith("*rp*") || data.ToLower().StartsWith("[rp]"))
            {
                // Marked labels are shown with a leading "+ " both with and without translation.
                prefix = "+ ";
                data = data.Substring(4);
            }

            // When translation is on, the dictionary must already be filled by Init. Otherwise the
            // lookup has no table to read.
            if (translationEnabled)
            {
                if (translations.ContainsKey(data))
                {
                    translatedValue = prefix + translations[data];
                }
                else
                {
                    // A label with no entry comes back as it is, with its prefix.
                    translatedValue = prefix + data;
                }
            }
            else
            {
                // When translation is off, the text passes through unchanged apart from the marker
                // handling above.
                translatedValue = prefix + data;
            }

            return translatedValue;
        }

        /// <summary>
        /// Test if table translation paramter is enabled in current configuration database.
        /// </summary>
        /// <param name="cn">connecction to Configuration database.</param>
        /// <param name="nonObfuscatedIdentifier">Index of the translation setting in the system parameters</param>
        /// <returns>true if this paramter is enabled (equal to 0)</returns>
        /// <exception cref="SqlException">If there is problem while checking translation value of not closed connection or insufficient permissions</exception>
        private static bool TableTranslationIsEnabled(ConnectionData cn, string nonObfuscatedIdentifier)
        {
            bool ret = false;
            Command cmdTT;
            object ttres;
            // Stays 0 unless the conversion succeeds. The result is taken only inside the
            // successful branch, so a failed conversion leaves translation off.
            int translationValue = 0;

            try
            {
                // A scalar command returns only the first column of the first row from the query.
                cmdTT = new Command(Command.CommandTypes.Text, BDataDrawer.DataType.Scalar, SQLConnectionTypes.SQLClient);
                cmdTT.CommandText = "SELECT [Value] FROM DataManager.SystemParameters WHERE [Name] = 'TableTranslations' AND [Index] = @Index";
                // The index is sent as a parameter, not spliced into the SQL text.
                cmdTT.Parameters.Add("@Index", System.Data.SqlDbType.VarChar, System.Data.ParameterDirection.Input, 0, nonObfuscatedIdentifier);
                cmdTT.Connection = cn;
                // The cache is bypassed so the setting is read fresh from the database on each
                // call.
                cmdTT.CacheAction = Command.Cache.DoNotUse;
                ttres = cmdTT.Execute();

                if (ttres.TryConvert(ref translationValue, 0))
                {
                    // A stored value of 0 means enabled. Any other number, a missing row or an
                    // unconvertible value gives false.
                    ret = translationValue == 0;
                }
            }
            catch (SqlException)
            {
                // SQL errors reach the caller of Init, and no translation flag is set in that
                // case.
                throw;
            }

            return ret;
        }
    }

    #endregion
}
