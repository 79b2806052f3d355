/*
 * Holds four file path strings, named for a merged TIFF, two extension TIFFs and a CB difference
 * text file. The constructor copies each argument into the matching property. All four stay
 * publicly settable afterwards, so the object is a mutable record with no checks, and a null
 * argument is stored as it is.
 */
namespace VALSALOR.PlmJobManager.CheckBox.SettingsManager
{
    class CompareTif_Cls
    {
        /// <summary>
        /// The empty-string initializers last only until the constructor body overwrites all four
        /// fields.
        /// </summary>
        private string _mergeTiff_DPNE = "";
        private string _extention1Tiff_DPNE = "";
        private string _extention2Tiff_DPNE = "";
        private string _cbDifTxtFile_DPNE = "";

        public CompareTif_Cls(string mergeTiff_DPNE_p, string extention1Tiff_DPNE_p, string extention2Tiff_DPNE_p, string cbDifTxtFile_DPNE_p)
        {
            this.mergeTiff_DPNE = mergeTiff_DPNE_p;
            this.extention1Tiff_DPNE = extention1Tiff_DPNE_p;
            this.extention2Tiff_DPNE = extention2Tiff_DPNE_p;
            this.cbDifTxtFile_DPNE = cbDifTxtFile_DPNE_p;
        }

        public string mergeTiff_DPNE
        {
            get { return _mergeTiff_DPNE; }
            set { _mergeTiff_DPNE = value; }
        }
        public string extention1Tiff_DPNE
        {
            get { return _extention1Tiff_DPNE; }
            set { _extention1Tiff_DPNE = value; }
        }
        public string extention2Tiff_DPNE
        {
            get { return _extention2Tiff_DPNE; }
            set { _extention2Tiff_DPNE = value; }
        }
        public string cbDifTxtFile_DPNE
        {
            get { return _cbDifTxtFile_DPNE; }
            set { _cbDifTxtFile_DPNE = value; }
        }
    }
}
