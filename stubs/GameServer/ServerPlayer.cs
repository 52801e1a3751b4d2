// The game's server: not rebuilt, a plain stand-in. What it keeps in memory for one player
// (one access key).
using System;
using System.Collections.Generic;
using com.cysato.game.balala3d.protoc;

internal class ServerPlayer
{
	public string Key;
	public string Name;
	public int Seq;
	public int RoleId = 5000;

	// Logins: the calendar days seen, and the last one.
	public HashSet<DateTime> LoginDays = new HashSet<DateTime>();
	public DateTime LastLoginDay = DateTime.MinValue;

	// Check-in: a cycle of 7 days from CycleStart, with the days signed so far.
	public DateTime CycleStart = DateTime.MinValue;
	public bool[] Signed = new bool[7];

	// Best scores (-1 = none); the week best counts only for the week starting ScoreWeek.
	public int BestScore = -1;
	public int WeekBestScore = -1;
	public DateTime ScoreWeek = DateTime.MinValue;

	// Rank awards taken: the week's award for the week starting WeekAwardTaken, the all-time
	// award once.
	public DateTime WeekAwardTaken = DateTime.MinValue;
	public bool SummaryAwardTaken;

	// Mails not yet claimed or read.
	public List<UserEmailInfo> Mails = new List<UserEmailInfo>();

	// The free jewel egg is free again from this time on.
	public DateTime FreeEggAt = DateTime.MinValue;
}
