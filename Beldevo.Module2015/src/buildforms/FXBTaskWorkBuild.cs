/*
 * Collects report-generation tasks, one TaskWork per region and table name, split into two lists
 * by region level. Callers set the region with SetDQDM and the table names with SetWork before
 * building, because Generatework copies whatever names the list holds at that moment and an empty
 * list yields no tasks. BuildWork expands one region's child and father rows, and BuildWork_xzhz
 * does the same for a list of regions. Neither clears the task lists, so repeated calls keep
 * adding tasks, and the getters hand out the lists themselves.
 */
using Beldevo.DataAccess;
using Beldevo.DataAccess.Region;
using System;
using System.Collections.Generic;
using System.Data;
namespace Beldevo.Module2015.buildforms
{
	public class FXBTaskWorkBuild
	{
		private string dqdm = string.Empty;
		private List<TaskWork> TaskList;
		private List<TaskWork> TaskListJYB;
		private List<string> worktablename;
		public FXBTaskWorkBuild()
		{
			this.TaskList = new List<TaskWork>();
			this.TaskListJYB = new List<TaskWork>();
			this.worktablename = new List<string>();
		}
		public void SetDQDM(string dqdmin)
		{
			this.dqdm = dqdmin;
		}
		/// <summary>
		/// Null restores the default set of 25 table names; a given list is copied and replaces the
		/// previous names.
		/// </summary>
		public void SetWork(List<string> work = null)
		{
			this.worktablename.Clear();
			if (work != null)
			{
				for (int i = 0; i < work.Count; i++)
				{
					this.worktablename.Add(work[i]);
				}
			}
			else
			{
				this.worktablename.Add("f1");
				this.worktablename.Add("f1x1");
				this.worktablename.Add("f1x2");
				this.worktablename.Add("f2_1");
				this.worktablename.Add("f2_1f");
				this.worktablename.Add("f2_2");
				this.worktablename.Add("f2_2f");
				this.worktablename.Add("f3");
				this.worktablename.Add("f3f");
				this.worktablename.Add("f4");
				this.worktablename.Add("f4f");
				this.worktablename.Add("f5_1");
				this.worktablename.Add("f5_1f");
				this.worktablename.Add("f5_2");
				this.worktablename.Add("f5_2f");
				this.worktablename.Add("f6");
				this.worktablename.Add("f6f");
				this.worktablename.Add("f7_1");
				this.worktablename.Add("f7_1f");
				this.worktablename.Add("f7_2");
				this.worktablename.Add("f7_2f");
				this.worktablename.Add("f8");
				this.worktablename.Add("f8f");
				this.worktablename.Add("f9");
				this.worktablename.Add("f9f");
			}
		}
		/// <summary>
		/// Returns false for a blank region code, an unresolved IDALRegion, or a row whose level is
		/// not one of -1 to 3; tasks added before that point stay. GLlevel must parse as an
		/// integer, or int.Parse throws out of this method.
		/// </summary>
		public bool BuildWork(string GLlevel)
		{
			bool result;
			if (this.dqdm == null || this.dqdm == string.Empty || this.dqdm.Trim().Length == 0)
			{
				result = false;
			}
			else
			{
				IDALRegion iDALRegion = DALResolver.Instance.Resolve<IDALRegion>();
				if (iDALRegion == null)
				{
					result = false;
				}
				else
				{
					iDALRegion.GetLevelNum(this.dqdm, false);
					DataTable childFatherDqdmAndLevel = iDALRegion.GetChildFatherDqdmAndLevel(this.dqdm, false);
					for (int i = 0; i < childFatherDqdmAndLevel.Rows.Count; i++)
					{
						// Stops early, still returning true, once DataBuild.CanGenerateData turns
						// false.
						if (!DataBuild.CanGenerateData)
						{
							break;
						}
						string levelNum = childFatherDqdmAndLevel.Rows[i]["levelNum"].ToString();
						string levelKey;
						// Levels 0, 1 and 2 go to TaskList and level -1 goes to TaskListJYB, each
						// only when it is not above GLlevel; level 3 is skipped. With GLlevel "1",
						// for example, levels -1, 0 and 1 get tasks and level 2 does not.
						if ((levelKey = levelNum) != null)
						{
							if (!(levelKey == "3"))
							{
								if (!(levelKey == "2"))
								{
									if (!(levelKey == "1"))
									{
										if (!(levelKey == "0"))
										{
											if (levelKey == "-1")
											{
												if (int.Parse(levelNum) <= int.Parse(GLlevel))
												{
													this.Generatework(this.TaskListJYB, childFatherDqdmAndLevel.Rows[i]["DQDM"].ToString(), childFatherDqdmAndLevel.Rows[i]["DQMC"].ToString(), levelNum);
												}
												continue;
											}
										}
										else
										{
											if (int.Parse(levelNum) <= int.Parse(GLlevel))
											{
												this.Generatework(this.TaskList, childFatherDqdmAndLevel.Rows[i]["DQDM"].ToString(), childFatherDqdmAndLevel.Rows[i]["DQMC"].ToString(), levelNum);
											}
											continue;
										}
									}
									else
									{
										if (int.Parse(levelNum) <= int.Parse(GLlevel))
										{
											this.Generatework(this.TaskList, childFatherDqdmAndLevel.Rows[i]["DQDM"].ToString(), childFatherDqdmAndLevel.Rows[i]["DQMC"].ToString(), levelNum);
										}
										continue;
									}
								}
								else
								{
									if (int.Parse(levelNum) <= int.Parse(GLlevel))
									{
										this.Generatework(this.TaskList, childFatherDqdmAndLevel.Rows[i]["DQDM"].ToString(), childFatherDqdmAndLevel.Rows[i]["DQMC"].ToString(), levelNum);
									}
									continue;
								}
							}
							else
							{
								continue;
							}
						}
						// Reached only for a level string other than -1, 0, 1, 2 or 3.
						result = false;
						return result;
					}
					result = true;
				}
			}
			return result;
		}
		/// <summary>
		/// Applies the same level rules as BuildWork to each region in dqdmList, without the
		/// CanGenerateData check.
		/// </summary>
		public bool BuildWork_xzhz(List<string> dqdmList, string GLlevel)
		{
			bool result;
			if (dqdmList == null || dqdmList.Count == 0)
			{
				result = false;
			}
			else
			{
				IDALRegion iDALRegion = DALResolver.Instance.Resolve<IDALRegion>();
				if (iDALRegion == null)
				{
					result = false;
				}
				else
				{
					for (int i = 0; i < dqdmList.Count; i++)
					{
						string regionCode = dqdmList[i];
						iDALRegion.GetLevelNum(regionCode, false);
						DataTable childFatherDqdmAndLevel = iDALRegion.GetChildFatherDqdmAndLevel(regionCode, false);
						for (int j = 0; j < childFatherDqdmAndLevel.Rows.Count; j++)
						{
							string levelNum = childFatherDqdmAndLevel.Rows[j]["levelNum"].ToString();
							string levelKey;
							if ((levelKey = levelNum) != null)
							{
								if (!(levelKey == "3"))
								{
									if (!(levelKey == "2"))
									{
										if (!(levelKey == "1"))
										{
											if (!(levelKey == "0"))
											{
												if (levelKey == "-1")
												{
													if (int.Parse(levelNum) <= int.Parse(GLlevel))
													{
														this.Generatework(this.TaskListJYB, childFatherDqdmAndLevel.Rows[j]["DQDM"].ToString(), childFatherDqdmAndLevel.Rows[j]["DQMC"].ToString(), levelNum);
													}
													continue;
												}
											}
											else
											{
												if (int.Parse(levelNum) <= int.Parse(GLlevel))
												{
													this.Generatework(this.TaskList, childFatherDqdmAndLevel.Rows[j]["DQDM"].ToString(), childFatherDqdmAndLevel.Rows[j]["DQMC"].ToString(), levelNum);
												}
												continue;
											}
										}
										else
										{
											if (int.Parse(levelNum) <= int.Parse(GLlevel))
											{
												this.Generatework(this.TaskList, childFatherDqdmAndLevel.Rows[j]["DQDM"].ToString(), childFatherDqdmAndLevel.Rows[j]["DQMC"].ToString(), levelNum);
											}
											continue;
										}
									}
									else
									{
										if (int.Parse(levelNum) <= int.Parse(GLlevel))
										{
											this.Generatework(this.TaskList, childFatherDqdmAndLevel.Rows[j]["DQDM"].ToString(), childFatherDqdmAndLevel.Rows[j]["DQMC"].ToString(), levelNum);
										}
										continue;
									}
								}
								else
								{
									continue;
								}
							}
							result = false;
							return result;
						}
						// Runs once per entry in dqdmList, so a list of three codes adds three
						// identical sets of level -1 tasks for region "00".
						this.Generatework(this.TaskListJYB, "00", "全国", "-1");
					}
					result = true;
				}
			}
			return result;
		}
		/// <summary>
		/// Adds one task per current table name and parses level as an integer; always returns
		/// true.
		/// </summary>
		private bool Generatework(List<TaskWork> task, string dqdm, string dqmc, string level)
		{
			for (int i = 0; i < this.worktablename.Count; i++)
			{
				task.Add(new TaskWork(dqdm, dqmc, this.worktablename[i], int.Parse(level)));
			}
			return true;
		}
		/// <summary>
		/// Counts both lists together; two regions with the 25 default names, for example, give 50.
		/// </summary>
		public int GetTaskNumber()
		{
			return this.TaskList.Count + this.TaskListJYB.Count;
		}
		public List<TaskWork> GetTaskListNotJYB()
		{
			return this.TaskList;
		}
		public List<TaskWork> GetTaskListJYB()
		{
			return this.TaskListJYB;
		}
	}
}
