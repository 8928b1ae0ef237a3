/*
 * Backs a form where a region code DQDM and a school code XXDM are typed in, checking each value
 * as it is set and filling in the matching names from data-access lookups. Setting XXDM clears the
 * school fields and validates the code; SetXXMC then loads the school record and assigns its DQDM,
 * which runs the DQDM setter again. The DQDM setter validates against the UserContext account's
 * DQDM and calls SetDQMC, which fills DQMC and SelectedRegionInfo. Errors are recorded per
 * property name through the base class.
 */
using System;
using System.Data;
using System.Linq;
using Beldevo.Year_2017_Rep.Common;
using Beldevo.Year_2017_Rep.Common.Validation;
using IxvoLia.Configuration;
using Beldevo.Year_2017_Rep.DataAccess;
using Beldevo.Year_2017_Rep.DataAccess.Region;
using Beldevo.Year_2017_Rep.DataAccess.School;
using IxvoLia.Model;
using IxvoLia.Unity;
using SchoolCodeValidation = IxvoLia.Common.Validation.SchoolCodeValidation;

namespace Beldevo.Year_2017_Rep.View.jbcx
{
    public class JBViewModel : ViewModelBase
    {
        /// <summary>
        /// Created on the first non-blank DQDM and reused afterwards; SetDQMC reads its Message,
        /// which is safe because SetDQMC is only reached after this field is set.
        /// </summary>
        private RegionCodeValidation dqdmValidation;

        /// <summary>
        /// Created on the first non-empty XXDM and reused for later values.
        /// </summary>
        SchoolCodeValidation xxdmValidation;
        private string _DQDM;

        public string DQDM
        {
            get { return _DQDM; }
            set
            {
                _DQDM = value;
                // DQMC is blanked first, so a failed check or lookup never leaves the previous
                // region's name showing.
                this.DQMC = string.Empty;
                if (!string.IsNullOrWhiteSpace(_DQDM))
                {
                    if (this.dqdmValidation == null)
                    {
                        this.dqdmValidation = new RegionCodeValidation();
                    }
                    // The validator is given the current account's DQDM on every set, so the
                    // checks below always run against the account in UserContext at that moment.
                    this.dqdmValidation.DQDM = UserContext.Instance.Account.DQDM;
                    // Both checks must pass; whichever fails first records the validator's Message
                    // under "DQDM", and the region lookup is skipped.
                    if (!dqdmValidation.Validate(_DQDM))
                    {
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else if (!dqdmValidation.ValidateContains99A(_DQDM))
                    {
                        SetDataError("DQDM", dqdmValidation.Message);
                    }
                    else
                    {
                        this.ClearDataError("DQDM");
                        this.SetDQMC(_DQDM);
                    }
                }
                else
                {
                    // An empty DQDM counts as an error only while a school code is present; with
                    // both empty the form is left without an error.
                    if (!string.IsNullOrWhiteSpace(this.XXDM))
                    {
                        this["DQDM"] = "地区代码不能为空";
                    }
                    else
                    {
                        ClearDataError("DQDM");
                    }
                }
                RaisePropertyChanged("DQDM");

            }
        }
        private string _DQMC;

        public string DQMC
        {
            get { return _DQMC; }
            set 
            {
                _DQMC = value;
                RaisePropertyChanged("DQMC");
            }
        }
        private string _XXDM;

        public string XXDM
        {
            get { return _XXDM; }
            set
            {
                _XXDM = value;
                // All school-derived fields are cleared before validation, so an invalid or
                // unknown code leaves them empty rather than stale.
                this.XXMC = string.Empty;
                this.LSGXDM = string.Empty;
                this.LSGXMC = string.Empty;
                this.XXLBDM = string.Empty;
                this.XXLBMC = string.Empty;
                // Unlike DQDM, only null or "" skips validation here, so a whitespace-only code
                // still goes through the validator.
                if (!string.IsNullOrEmpty(_XXDM))
                {
                    if (this.xxdmValidation == null)
                    {
                        this.xxdmValidation = new SchoolCodeValidation();
                    }
                    if (!xxdmValidation.Validate(_XXDM))
                    {
                        SetDataError("XXDM", xxdmValidation.Message);
                    }
                    else
                    {
                        this.ClearDataError("XXDM");
                        this.SetXXMC(_XXDM);
                    }
                }
                else
                {
                    this.ClearDataError("XXDM");
                }
                RaisePropertyChanged("XXDM");
            }
        }
        private string _XXMC;

        public string XXMC
        {
            get { return _XXMC; }
            set 
            { 
                _XXMC = value;
                RaisePropertyChanged("XXMC");
            }
        }
        private string _LSGXDM;

        public string LSGXDM
        {
            get { return _LSGXDM; }
            set 
            { 
                _LSGXDM = value;
                RaisePropertyChanged("LSGXDM");
            }
        }
        private string _LSGXMC;

        public string LSGXMC
        {
            get { return _LSGXMC; }
            set 
            { 
                _LSGXMC = value;
                RaisePropertyChanged("LSGXMC");
            }
        }
        private string _XXLBDM;

        public string XXLBDM
        {
            get { return _XXLBDM; }
            set 
            { 
                _XXLBDM = value;
                RaisePropertyChanged("XXLBDM");
            }
        }
        private string _XXLBMC;

        public string XXLBMC
        {
            get { return _XXLBMC; }
            set 
            { 
                _XXLBMC = value;
                RaisePropertyChanged("XXLBMC");
            }
        }
        private ModelRegionInfo _SelectedRegionInfo;

        /// <summary>
        /// It raises no change notification; SetDQMC refreshes it when the region code changes.
        /// </summary>
        public ModelRegionInfo SelectedRegionInfo
        {
            get { return _SelectedRegionInfo; }
            set { _SelectedRegionInfo = value; }
        }


        public JBViewModel()
        {
            // This runs the full DQDM setter, including validation and the region-name lookup, and
            // is skipped when there is no UserContext account.
            if(UserContext.Instance != null && UserContext.Instance.Account!=null)
                DQDM = UserContext.Instance.Account.DQDM;
        }
        //设置学校名称
        private void SetXXMC(string xxdm)
        {
            if (string.IsNullOrEmpty(xxdm))
            {
                XXMC = string.Empty;
            }
            // When no school DAL can be resolved the method returns, leaving the fields that the
            // XXDM setter already cleared empty.
            var schoolDAL = DALResolver.Instance.Resolve<IDALSchool>();
            if (schoolDAL == null)
                return;
            var modelSchoolInfo = schoolDAL.Select(xxdm, true,SqlHelper.DBMainName,"schoolinfo");
            if (modelSchoolInfo != null)
            {
                this.LSGXMC = modelSchoolInfo.LSGXMC;
                // The code values are converted to strings for display; the names are copied as
                // they are.
                this.LSGXDM = modelSchoolInfo.LSGXDM.ToString();
                this.XXLBDM = modelSchoolInfo.XXLBDM.ToString();
                this.XXLBMC = modelSchoolInfo.XXLBMC;
                this.XXMC = modelSchoolInfo.XXMC;
                // Assigning DQDM runs its setter, so the school's own region is validated and its
                // DQMC is looked up; at that point XXDM is already set, so an empty DQDM is
                // reported as an error.
                this.DQDM = modelSchoolInfo.DQDM;

            }
            else
            {
                // An unknown code puts a fixed error text into the name field itself instead of
                // recording a data error.
                XXMC = "学校代码错误";
            }
        }
        //设置地区名称
        private void SetDQMC(string dqdm)
        {
            var regionDAL = DALResolver.Instance.Resolve<IDALRegion>();
            if (regionDAL == null)
            {
                return;
            }
            // The results are regions whose codes start with dqdm, so the next check requires an
            // exact match that ignores case among them.
            var regionInfos = regionDAL.SelectRegionNamesStartWith(dqdm, false);
            if (regionInfos != null && regionInfos.Count > 0)
            {
                if (!regionInfos.Exists(item => string.Compare(item.Key1, dqdm, true) == 0))
                {
                    SetDataError("DQDM", dqdmValidation.Message);
                    return;
                }
                // The full region record is fetched again only when none is held or the held one
                // has a different code, ignoring case.
                if (SelectedRegionInfo == null || string.Compare(SelectedRegionInfo.DQDM, dqdm, true) != 0)
                {
                    SelectedRegionInfo = regionDAL.Select(dqdm, false, "regioninfo", "");
                }
                string tempDqdm = string.Empty;
                // Key2 values are joined with commas, and the last piece after splitting becomes
                // DQMC; for Key2 values "A" and "B" this gives "A,B," then "A,B" then ["A","B"],
                // so DQMC is "B".
                regionInfos.ForEach(item => tempDqdm += item.Key2 + ",");
                var dqmcs = tempDqdm.TrimEnd(new char[] { ',' }).Split(",".ToCharArray());
                this.DQMC = dqmcs[dqmcs.Length - 1];
                this.ClearDataError("DQDM");
            }
            else
            {
                // A null or empty result from the lookup is treated as an invalid region code.
                SetDataError("DQDM", dqdmValidation.Message);
            }
        }
    }
}
