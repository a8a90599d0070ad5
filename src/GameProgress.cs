/*
 * Holds serializable progress data: a count of levels played, per-level stars, and one integer
 * list for each incremental achievement named in Achievements. The class only declares fields and
 * holds no logic.
 */
using System.Collections.Generic;
[System.Serializable]
public class GameProgress {
	public int levelsPlayed;
	public List <int> levelsStar;
	public List <int> starCollector;
	public List <int> chronos;
	public List <int> spellBound;
	public List <int> master;
	public List <int> actOfEndurance;
	public List <int> primalInstinct;
	public List <int> ace;
	public List <int> braveHeart;
	public List <int> godOfLight;
	public List <int> unreal;
	public List <int> invincible;
	public List <int> majestic;
	public List <int> bewitched;
	public List <int> phoenixRising;
	public List <int> timeBender;
	public List <int> legendary;

}
