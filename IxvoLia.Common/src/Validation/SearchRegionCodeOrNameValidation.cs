/*
 * Checks a region search term against the region code prefix held in DQDM, setting a message when
 * CheckHelper.CheckForNumber accepts the term but it lacks that prefix.
 */
using System;
using Beldevo.Year_2017_Rep.Common;

namespace IxvoLia.Common.Validation
{
	public class SearchRegionCodeOrNameValidation : ValidationBase
	{
		/// <summary>
		/// Starts empty, so the prefix rule stays off until DQDM is set.
		/// </summary>
		private string _DQDM = string.Empty;

		public string DQDM
		{
			get
			{
				return this._DQDM;
			}
			set
			{
				this._DQDM = value;
			}
		}

		public override bool Validate(string value)
		{
			bool result;
			// Terms accepted by CheckForNumber99999 pass before any prefix check.
			if (CheckHelper.CheckForNumber99999(value))
			{
				result = true;
			}
			else
			{
				// An empty DQDM or "00" skips the rule; with DQDM "11", a number-like "1201"
				// fails.
				if (!string.IsNullOrEmpty(this.DQDM) && this.DQDM != "00" && CheckHelper.CheckForNumber(value) && !value.StartsWith(this.DQDM))
				{
					this.Message = string.Format("地区代码需要以{0}开始", this.DQDM);
					result = false;
				}
				else
				{
					result = true;
				}
			}
			return result;
		}
	}
}
