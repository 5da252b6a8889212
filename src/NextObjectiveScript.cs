/*
 * Shows a single marker for the first objective the player has not yet completed. On enable it
 * reads the data manager from the linked object, hides every entry in nextObjectiveArray, and then
 * asks ReturnNextObjective which marker to show. ReturnNextObjective checks objectives 1 through
 * 53 in order and returns the array entry at index n-1 for the first one whose flag is false, or
 * null when all of them are done. The array order must therefore match the objective numbering.
 */
using UnityEngine;

public class NextObjectiveScript : MonoBehaviour {
		
		/// <summary>
		/// Markers in objective order: index 0 for Objective1 up to index 52 for Objective53.
		/// OnEnable deactivates every entry, so each slot needs an assigned object.
		/// </summary>
		public GameObject[] nextObjectiveArray;
		/// <summary>
		/// Scene object that must carry a PersistentPlayerDataManager component; it is read again
		/// on every enable.
		/// </summary>
		public GameObject persistentPlayerDataManagerGameObject;
	
		/// <summary>
		/// Set in OnEnable and read by ReturnNextObjective, so that method needs at least one
		/// enable to have happened before it is called from elsewhere.
		/// </summary>
		private PersistentPlayerDataManager persistentPlayerDataManager;
		
		void OnEnable () {
			
			// Fetched before ReturnNextObjective is called below, which depends on it.
			persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
			
			// Hide all markers first, so a marker left visible by an earlier enable is cleared
			// before the new one is chosen.
			for(int i = 0; i < nextObjectiveArray.Length; i++){
				nextObjectiveArray[i].SetActive(false);
			}
			
			GameObject nextObjective = ReturnNextObjective();
			// Null means all 53 objectives are complete, and then no marker stays visible.
			if(nextObjective != null){
				nextObjective.SetActive(true);
			}
			
		}
		
		/// <summary>
		/// Returns the marker for the lowest-numbered objective that is not yet complete. For
		/// example, with Objective1 and Objective2 complete and Objective3 not, the first two
		/// checks pass by and entry 2 is returned; later objectives are never checked, even if some
		/// of them are already complete. Only one flag past the completed run is read, so the array
		/// needs an entry at every index that can be returned this way.
		/// </summary>
		public GameObject ReturnNextObjective(){
			// Each check reads one completion flag; true means done, so the negation moves on to
			// the next objective.
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective1)){
					return nextObjectiveArray[0];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective2)){
					return nextObjectiveArray[1];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective3)){
					return nextObjectiveArray[2];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective4)){
					return nextObjectiveArray[3];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective5)){
					return nextObjectiveArray[4];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective6)){
					return nextObjectiveArray[5];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective7)){
					return nextObjectiveArray[6];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective8)){
					return nextObjectiveArray[7];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective9)){
					return nextObjectiveArray[8];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective10)){
					return nextObjectiveArray[9];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective11)){
					return nextObjectiveArray[10];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective12)){
					return nextObjectiveArray[11];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective13)){
					return nextObjectiveArray[12];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective14)){
					return nextObjectiveArray[13];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective15)){
					return nextObjectiveArray[14];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective16)){
					return nextObjectiveArray[15];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective17)){
					return nextObjectiveArray[16];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective18)){
					return nextObjectiveArray[17];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective19)){
					return nextObjectiveArray[18];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective20)){
					return nextObjectiveArray[19];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective21)){
					return nextObjectiveArray[20];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective22)){
					return nextObjectiveArray[21];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective23)){
					return nextObjectiveArray[22];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective24)){
					return nextObjectiveArray[23];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective25)){
					return nextObjectiveArray[24];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective26)){
					return nextObjectiveArray[25];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective27)){
					return nextObjectiveArray[26];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective28)){
					return nextObjectiveArray[27];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective29)){
					return nextObjectiveArray[28];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective30)){
					return nextObjectiveArray[29];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective31)){
					return nextObjectiveArray[30];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective32)){
					return nextObjectiveArray[31];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective33)){
					return nextObjectiveArray[32];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective34)){
					return nextObjectiveArray[33];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective35)){
					return nextObjectiveArray[34];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective36)){
					return nextObjectiveArray[35];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective37)){
					return nextObjectiveArray[36];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective38)){
					return nextObjectiveArray[37];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective39)){
					return nextObjectiveArray[38];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective40)){
					return nextObjectiveArray[39];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective41)){
					return nextObjectiveArray[40];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective42)){
					return nextObjectiveArray[41];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective43)){
					return nextObjectiveArray[42];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective44)){
					return nextObjectiveArray[43];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective45)){
					return nextObjectiveArray[44];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective46)){
					return nextObjectiveArray[45];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective47)){
					return nextObjectiveArray[46];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective48)){
					return nextObjectiveArray[47];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective49)){
					return nextObjectiveArray[48];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective50)){
					return nextObjectiveArray[49];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective51)){
					return nextObjectiveArray[50];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective52)){
					return nextObjectiveArray[51];
			}
			if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective53)){
					return nextObjectiveArray[52];
			}
			// Reached only when all 53 flags are true.
			return null;
		}
}
