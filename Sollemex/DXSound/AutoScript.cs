using System;
using System.Collections.Generic;
using Sollemex.DXSoundBase;

namespace Sollemex.DXSound
{
	/// <summary>
	/// A named list of steps kept with a sound list. Like a SoundItem it takes a new Id from
	/// SoundDXManager.UniqueId when created or cloned.
	/// </summary>
	[Serializable]
	public class AutoScript
	{
		private int id = 0;
		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		private string name = "Script";
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		private List<AutoStep> steps = new List<AutoStep>();
		public List<AutoStep> Steps
		{
			get { return steps; }
			set { steps = value; }
		}

		private TimeSpan duration = new TimeSpan(0);
		public TimeSpan Duration
		{
			get { return duration; }
			set { duration = value; }
		}

		public AutoScript()
		{
			id = SoundDXManager.UniqueId;
		}

		/// <summary>
		/// A deep copy: the steps are copied too, so editing the copy leaves this script as it is.
		/// </summary>
		public object Clone()
		{
			AutoScript script = (AutoScript)this.MemberwiseClone();
			script.Id = SoundDXManager.UniqueId;
			script.steps = new List<AutoStep>();
			foreach (AutoStep step in steps)
			{
				script.steps.Add((AutoStep)step.Clone());
			}
			return script;
		}

		/// <summary>
		/// Brings a script read from a version 2.1 list up to date: a missing step list becomes empty.
		/// </summary>
		public void MigrateOldSchedules()
		{
			if (steps == null)
				steps = new List<AutoStep>();
		}
	}
}
