/*
 * Keeps the player's settings, unlock flags, objective flags, power-up values and lifetime stats
 * in one dictionary keyed by ParameterType, which the constructor fills with defaults. Setters
 * change one entry and then rewrite the whole dictionary with BinaryFormatter to playerInfo.dat
 * under Application.persistentDataPath, so callers need no separate save step. The three record
 * setters change and save only when the new value is higher. LoadData reads that file back over
 * the defaults, so it has to run before the getters if saved values are wanted. Getters unbox each
 * entry to the type its default was stored as.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;
public class PersistentPlayerDataManager : MonoBehaviour {
	/// <summary>
	/// Values are stored boxed, each as the type of its default (int, bool or float). Every getter
	/// unboxes with an exact cast, so storing another type under a key, say a double under
	/// MusicLevel, makes that key's getter throw InvalidCastException.
	/// </summary>
	private Dictionary<ParameterType,object> parametersDictionary;

	/// <summary>
	/// Fills each key the getters read with its default, so getters work before or without
	/// LoadData. Dictionary.Add throws ArgumentException if a key appears twice here.
	/// </summary>
	public PersistentPlayerDataManager(){
		parametersDictionary=new Dictionary<ParameterType, System.Object>();
		parametersDictionary.Add(ParameterType.DefaultCharacter,0);
		parametersDictionary.Add(ParameterType.IsGirlActive,false);
		parametersDictionary.Add(ParameterType.IsGrannyActive,false);
		parametersDictionary.Add(ParameterType.IsBigFootActive,false);
		parametersDictionary.Add(ParameterType.IsTeenagerActive,false);
		parametersDictionary.Add(ParameterType.Multiplier,1);
		parametersDictionary.Add(ParameterType.MoonShineCash,0);
		// Volume defaults are float literals so GetMusicLevel and GetSoundLevel can unbox them as
		// float; an int or double literal here would fail that cast.
		parametersDictionary.Add(ParameterType.MusicLevel,0.25f);
		parametersDictionary.Add(ParameterType.SoundLevel,0.5f);
		parametersDictionary.Add(ParameterType.IsTutorial,true);
		parametersDictionary.Add(ParameterType.IsFriendMarker,false);
		parametersDictionary.Add (ParameterType.IncreaseMegaMoonshine, 25);
		parametersDictionary.Add (ParameterType.IncreaseMagnet, 15);
		parametersDictionary.Add (ParameterType.IncreaseShield, 15);
		parametersDictionary.Add (ParameterType.IncreaseSpeedBoost, 100);
		parametersDictionary.Add (ParameterType.IncreaseMoonshinesDoubleValue, 0);
		parametersDictionary.Add (ParameterType.ExtraLife, 0);
		parametersDictionary.Add (ParameterType.Sprint500, 0);
		parametersDictionary.Add (ParameterType.Sprint1000, 0);
		// Objective flags start false and are read and written only through GetObjective and
		// SetObjective with the key passed in.
		parametersDictionary.Add (ParameterType.Objective1, false);
		parametersDictionary.Add (ParameterType.Objective2, false);
		parametersDictionary.Add (ParameterType.Objective3, false);
		parametersDictionary.Add (ParameterType.Objective4, false);
		parametersDictionary.Add (ParameterType.Objective5, false);
		parametersDictionary.Add (ParameterType.Objective6, false);
		parametersDictionary.Add (ParameterType.Objective7, false);
		parametersDictionary.Add (ParameterType.Objective8, false);
		parametersDictionary.Add (ParameterType.Objective9, false);
		parametersDictionary.Add (ParameterType.Objective10, false);
		parametersDictionary.Add (ParameterType.Objective11, false);
		parametersDictionary.Add (ParameterType.Objective12, false);
		parametersDictionary.Add (ParameterType.Objective13, false);
		parametersDictionary.Add (ParameterType.Objective14, false);
		parametersDictionary.Add (ParameterType.Objective15, false);
		parametersDictionary.Add (ParameterType.Objective16, false);
		parametersDictionary.Add (ParameterType.Objective17, false);
		parametersDictionary.Add (ParameterType.Objective18, false);
		parametersDictionary.Add (ParameterType.Objective19, false);
		parametersDictionary.Add (ParameterType.Objective20, false);
		parametersDictionary.Add (ParameterType.Objective21, false);
		parametersDictionary.Add (ParameterType.Objective22, false);
		parametersDictionary.Add (ParameterType.Objective23, false);
		parametersDictionary.Add (ParameterType.Objective24, false);
		parametersDictionary.Add (ParameterType.Objective25, false);
		parametersDictionary.Add (ParameterType.Objective26, false);
		parametersDictionary.Add (ParameterType.Objective27, false);
		parametersDictionary.Add (ParameterType.Objective28, false);
		parametersDictionary.Add (ParameterType.Objective29, false);
		parametersDictionary.Add (ParameterType.Objective30, false);
		parametersDictionary.Add (ParameterType.Objective31, false);
		parametersDictionary.Add (ParameterType.Objective32, false);
		parametersDictionary.Add (ParameterType.Objective33, false);
		parametersDictionary.Add (ParameterType.Objective34, false);
		parametersDictionary.Add (ParameterType.Objective35, false);
		parametersDictionary.Add (ParameterType.Objective36, false);
		parametersDictionary.Add (ParameterType.Objective37, false);
		parametersDictionary.Add (ParameterType.Objective38, false);
		parametersDictionary.Add (ParameterType.Objective39, false);
		parametersDictionary.Add (ParameterType.Objective40, false);
		parametersDictionary.Add (ParameterType.Objective41, false);
		parametersDictionary.Add (ParameterType.Objective42, false);
		parametersDictionary.Add (ParameterType.Objective43, false);
		parametersDictionary.Add (ParameterType.Objective44, false);
		parametersDictionary.Add (ParameterType.Objective45, false);
		parametersDictionary.Add (ParameterType.Objective46, false);
		parametersDictionary.Add (ParameterType.Objective47, false);
		parametersDictionary.Add (ParameterType.Objective48, false);
		parametersDictionary.Add (ParameterType.Objective49, false);
		parametersDictionary.Add (ParameterType.Objective50, false);
		parametersDictionary.Add (ParameterType.Objective51, false);
		parametersDictionary.Add (ParameterType.Objective52, false);
		parametersDictionary.Add (ParameterType.Objective53, false);
		parametersDictionary.Add (ParameterType.HighestScore, 0);
		parametersDictionary.Add (ParameterType.LongestRun, 0);
		parametersDictionary.Add (ParameterType.MostMoonShines, 0);
		parametersDictionary.Add (ParameterType.TotalMoonshinesCaught, 0);
		parametersDictionary.Add (ParameterType.TotalGames, 0);
		parametersDictionary.Add (ParameterType.TotalDistance, 0);
		parametersDictionary.Add(ParameterType.HasFollowedTwitterPage,false);
		parametersDictionary.Add(ParameterType.HasPostedFacebookMessage,false);
		parametersDictionary.Add(ParameterType.EndGameCounter,0);
	}

	/// <summary>
	/// Replaces the counter outright and saves at once.
	/// </summary>
	public void setEndGameCounter(int counter){
		this.parametersDictionary[ParameterType.EndGameCounter]=counter;
		SaveData();
	}
	
	public int getEndGameCounter(){
		return (int)parametersDictionary[ParameterType.EndGameCounter];
	}
	public bool getHasFollowedTwitterPage(){
		return (bool)parametersDictionary[ParameterType.HasFollowedTwitterPage];
	}
	
	public void setHasPostedFacebookMessage(bool posted){
		this.parametersDictionary[ParameterType.HasPostedFacebookMessage]=posted;
		SaveData();
	}
	public bool getHasPostedFacebookMessage(){
		return (bool)parametersDictionary[ParameterType.HasPostedFacebookMessage];
	}
	
	public void setHasFollowedTwitterPage(bool followed){
		this.parametersDictionary[ParameterType.HasFollowedTwitterPage]=followed;
		SaveData();
	}

	/// <summary>
	/// Deletes only the file named by Config.CONFIG_FILE; the in-memory dictionary keeps its
	/// current values, and File.Delete does not throw when that file is absent.
	/// </summary>
	public void ResetPersistentPlayerDataManager(){
		File.Delete(Config.CONFIG_FILE);
	}

	/// <summary>
	/// The unlock setters only ever store true; none of these methods can set a flag back to false.
	/// </summary>
	public void SetIsGirlActive()
	{
		this.parametersDictionary[ParameterType.IsGirlActive]=true;
		SaveData();
	}
	
	public bool GetIsGirlActive(){
		return(bool)parametersDictionary[ParameterType.IsGirlActive];
	}

	public void SetIsGrannyActive()
	{
		this.parametersDictionary[ParameterType.IsGrannyActive]=true;
		SaveData();
	}
	
	public bool GetIsGrannyActive(){
		return(bool)parametersDictionary[ParameterType.IsGrannyActive];
	}

	public void SetIsBigFootActive()
	{
		this.parametersDictionary[ParameterType.IsBigFootActive]=true;
		SaveData();
	}
	
	public bool GetIsBigFootActive()
	{
		return(bool)parametersDictionary[ParameterType.IsBigFootActive];
	}

	public bool GetIsTeenagerActive()
	{
		return (bool)parametersDictionary[ParameterType.IsTeenagerActive];
	}

	public void SetIsTeenagerActive()
	{
		this.parametersDictionary[ParameterType.IsTeenagerActive]=true;
		SaveData();
	}
	
	/// <summary>
	/// Sets the passed key to true and saves. With a non-objective key such as MoonShineCash it
	/// replaces the int with a bool, after which GetMoonShineCash throws InvalidCastException.
	/// </summary>
	public void SetObjective(ParameterType type)
	{
		this.parametersDictionary[type]=true;
		SaveData();
	}

	/// <summary>
	/// Throws InvalidCastException for a key holding an int or float, and KeyNotFoundException for
	/// a key the constructor never added.
	/// </summary>
	public bool GetObjective(ParameterType type){
		return (bool)parametersDictionary[type];
	}

	/// <summary>
	/// Overwrites the stored value rather than adding to it, unlike AddMoonShineCash and
	/// AddNMultipliers.
	/// </summary>
	public void SetIncreaseMegaMoonshine(int inc)
	{
		this.parametersDictionary[ParameterType.IncreaseMegaMoonshine]=inc;
		SaveData();
	}
	
	public int GetIncreaseMegaMoonshine(){
		return (int)parametersDictionary[ParameterType.IncreaseMegaMoonshine];
	}

	public void SetIncreaseMagnet(int inc)
	{
		this.parametersDictionary[ParameterType.IncreaseMagnet]=inc;
		SaveData();
	}
	
	public int GetIncreaseMagnet(){
		return (int)parametersDictionary[ParameterType.IncreaseMagnet];
	}

	public void SetIncreaseShield(int inc)
	{
		this.parametersDictionary[ParameterType.IncreaseShield]=inc;
		SaveData();
	}
	
	public int GetIncreaseShield(){
		return (int)parametersDictionary[ParameterType.IncreaseShield];
	}

	public void SetIncreaseSpeedBoost(int inc)
	{
		this.parametersDictionary[ParameterType.IncreaseSpeedBoost]=inc;
		SaveData();
	}
	
	public int GetIncreaseSpeedBoost(){
		return (int)parametersDictionary[ParameterType.IncreaseSpeedBoost];
	}

	public void SetIncreaseMoonshinesDoubleValue(int inc)
	{
		this.parametersDictionary[ParameterType.IncreaseMoonshinesDoubleValue]=inc;
		SaveData();
	}
	
	public int GetIncreaseMoonshinesDoubleValue(){
		return (int)parametersDictionary[ParameterType.IncreaseMoonshinesDoubleValue];
	}

	public void SetExtraLife(int extra)
	{
		this.parametersDictionary[ParameterType.ExtraLife]=extra;
		SaveData();
	}
	
	public int GetExtraLife(){
		return (int)parametersDictionary[ParameterType.ExtraLife];
	}

	public void SetSprint500(int sprint)
	{
		this.parametersDictionary[ParameterType.Sprint500]=sprint;
		SaveData();
	}
	
	public int GetSprint500(){
		return (int)parametersDictionary[ParameterType.Sprint500];
	}

	public void SetSprint1000(int sprint)
	{
		this.parametersDictionary[ParameterType.Sprint1000]=sprint;
		SaveData();
	}
	
	public int GetSprint1000(){
		return (int)parametersDictionary[ParameterType.Sprint1000];
	}

	public void SetDefaultCharacter(int def){
		this.parametersDictionary[ParameterType.DefaultCharacter]=def;
		SaveData();
	}
	
	public int GetDefaultCharacter(){
		return (int)parametersDictionary[ParameterType.DefaultCharacter];
	}
	
	/// <summary>
	/// Replaces the multiplier; AddNMultipliers adds to it instead.
	/// </summary>
	public void SetMultiplier(int mult){
		this.parametersDictionary[ParameterType.Multiplier]=mult;
		SaveData();
	}

	/// <summary>
	/// Adds to the current count: with the default 1, AddNMultipliers(2) stores 3. No bound is
	/// checked, so a negative argument lowers it.
	/// </summary>
	public void AddNMultipliers(int mult){
		this.parametersDictionary[ParameterType.Multiplier]=(int)parametersDictionary[ParameterType.Multiplier]+mult;
		SaveData();
	}

	public int GetMultiplier(){
		return (int)parametersDictionary[ParameterType.Multiplier];
	}
	
	
	/// <summary>
	/// Adds rather than sets, so a negative amount lowers the total: 500 stored plus -200 gives
	/// 300. Nothing stops the total from going below zero.
	/// </summary>
	public void AddMoonShineCash(int cash){
		this.parametersDictionary[ParameterType.MoonShineCash]=(int)parametersDictionary[ParameterType.MoonShineCash]+cash;
		SaveData();
	}
	
	public int GetMoonShineCash(){
		return (int)parametersDictionary[ParameterType.MoonShineCash];
	}
	
	/// <summary>
	/// No range is enforced on the level.
	/// </summary>
	public void SetMusicLevel(float music){
		this.parametersDictionary[ParameterType.MusicLevel]=music;
		SaveData();
	}
	
	public float GetMusicLevel(){
		return (float)parametersDictionary[ParameterType.MusicLevel];
	}
	
	public void SetSoundLevel(float sound){
		this.parametersDictionary[ParameterType.SoundLevel]=sound;
		SaveData();
	}
	
	public float GetSoundLevel(){
		return (float)parametersDictionary[ParameterType.SoundLevel];
	}

	public void setIsTutorial(bool b){
		this.parametersDictionary[ParameterType.IsTutorial]=b;
		SaveData();
	}
	
	public bool getIsTutorial(){
		return (bool)parametersDictionary[ParameterType.IsTutorial];
	}
	
	/// <summary>
	/// Keeps a record: the value is stored and saved only when strictly greater. With 120 stored,
	/// 100 or 120 changes nothing and writes no file, while 150 replaces it and saves.
	/// </summary>
	public void SetHighestScore(int highest){
		if(highest>(int)parametersDictionary[ParameterType.HighestScore])
		{
			this.parametersDictionary[ParameterType.HighestScore]=highest;
			SaveData();
		}
	}
	
	public int GetHighestScore(){
		return (int)parametersDictionary[ParameterType.HighestScore];
	}
	
	/// <summary>
	/// Same record rule as SetHighestScore, applied to LongestRun.
	/// </summary>
	public void SetLongestRun(int longest){
		if(longest>(int)parametersDictionary[ParameterType.LongestRun])
		{
			this.parametersDictionary[ParameterType.LongestRun]=longest;
			SaveData();
		}
	}
	
	public int GetLongestRun(){
		return (int)parametersDictionary[ParameterType.LongestRun];
	}
	
	/// <summary>
	/// Same record rule again, applied to MostMoonShines.
	/// </summary>
	public void SetMostMoonShines(int moon){
		if(moon>(int)parametersDictionary[ParameterType.MostMoonShines])
		{
			this.parametersDictionary[ParameterType.MostMoonShines]=moon;
			SaveData();
		}
	}
	
	public int GetMostMoonShines(){
		return (int)parametersDictionary[ParameterType.MostMoonShines];
	}
	
	/// <summary>
	/// Despite the Set prefix this accumulates: 40 stored plus a call with 15 stores 55.
	/// </summary>
	public void SetTotalMoonShinesCaught(int moon){
		this.parametersDictionary[ParameterType.TotalMoonshinesCaught]=(int)parametersDictionary[ParameterType.TotalMoonshinesCaught]+moon;
		SaveData();
	}
	
	public int GetTotalMoonShinesCaught(){
		return (int)parametersDictionary[ParameterType.TotalMoonshinesCaught];
	}
	
	/// <summary>
	/// Takes no argument and adds exactly one per call.
	/// </summary>
	public void SetTotalGames(){
		this.parametersDictionary[ParameterType.TotalGames]=(int)parametersDictionary[ParameterType.TotalGames]+1;
		SaveData();
	}
	
	public int GetTotalGames(){
		return (int)parametersDictionary[ParameterType.TotalGames];
	}
	
	/// <summary>
	/// Accumulates like SetTotalMoonShinesCaught: 1200 stored plus 300 gives 1500.
	/// </summary>
	public void SetTotalDistance(int dist){
		this.parametersDictionary[ParameterType.TotalDistance]=(int)parametersDictionary[ParameterType.TotalDistance]+dist;
		SaveData();
	}
	
	public int GetTotalDistance(){
		return (int)parametersDictionary[ParameterType.TotalDistance];
	}
	
	/// <summary>
	/// Writes the whole dictionary on every call. File.Create creates or truncates playerInfo.dat,
	/// so the file holds just the latest snapshot.
	/// </summary>
	public void SaveData(){
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file=File.Create(Application.persistentDataPath+"/playerInfo.dat");
		bf.Serialize(file,parametersDictionary);
		file.Close();
	}
	
	/// <summary>
	/// Without a saved file nothing changes and the constructor defaults stay in use.
	/// </summary>
	public void LoadData(){
		if(File.Exists(Application.persistentDataPath+"/playerInfo.dat")){
			BinaryFormatter bf = new BinaryFormatter();
			FileStream file=File.Open(Application.persistentDataPath+"/playerInfo.dat",FileMode.Open);
			// The finally closes the stream even when Deserialize or the dictionary cast throws;
			// the exception still reaches the caller.
			try{
				// Saved values go over the defaults, so keys that an earlier save lacks keep theirs.
				foreach(KeyValuePair<ParameterType,object> saved in (Dictionary<ParameterType,object>)bf.Deserialize(file))
					parametersDictionary[saved.Key]=saved.Value;
			}finally{
				file.Close();
			}
		}
	}

	/// <summary>
	/// Sets an environment variable that Mono checks to make BinaryFormatter use its
	/// reflection-based serializer.
	/// </summary>
	public void Awake()
	{
		System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER","yes");
	}
}
