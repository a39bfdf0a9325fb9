// Stands in for the App42 SDK's score board service and its Game result
// (com.shephertz.app42.paas.sdk.csharp.game). Ranks come from the scores the server holds.
using System;
using System.Collections.Generic;
using System.Linq;
using com.shephertz.app42.paas.sdk.csharp.storage;

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	public class ScoreBoardService
	{
		internal ScoreBoardService() { }

		/// <summary>The user's best score in the game, ranked 1 + the number of users with a better one.</summary>
		public void GetUserRanking(string gameName, string userName, App42CallBack callBack)
		{
			App42Server.Answer(callBack, () =>
			{
				List<KeyValuePair<string, double>> scores;
				if (!App42Server.Scores.TryGetValue(gameName, out scores) || !scores.Exists(s => s.Key == userName))
					throw new App42Exception("Scores for the user '" + userName + "' do not exist.", 404, 3002);
				double best = scores.Where(s => s.Key == userName).Max(s => s.Value);
				int rank = 1 + scores.Where(s => s.Value > best).Select(s => s.Key).Distinct().Count();
				return new Game(gameName, new List<Game.Score> { new Game.Score(userName, best, rank.ToString()) });
			});
		}
	}

	public class Game
	{
		readonly string name;
		readonly IList<Score> scoreList;

		internal Game(string name, IList<Score> scoreList) { this.name = name; this.scoreList = scoreList; }

		public IList<Score> GetScoreList() { return scoreList; }

		public override string ToString()
		{
			return App42Server.Json(new { name, scores = scoreList.Select(s => new { userName = s.GetUserName(), value = s.GetValue(), rank = s.GetRank() }) });
		}

		public class Score
		{
			readonly string userName, rank;
			readonly double value;
			// No call in src/ attaches documents to a score, so this list stays empty.
			readonly IList<Storage.JSONDocument> jsonDocList = new List<Storage.JSONDocument>();

			internal Score(string userName, double value, string rank) { this.userName = userName; this.value = value; this.rank = rank; }

			public string GetUserName() { return userName; }
			public double GetValue() { return value; }
			public string GetRank() { return rank; }
			public IList<Storage.JSONDocument> GetJsonDocList() { return jsonDocList; }
		}
	}
}
