/*
 * Places each game object in a list at a free spot picked by spawn type, combat mode, current city
 * and wave, and then activates it. One shared probe from ObjectList is switched on and moved to a
 * candidate point. After a physics step, its isSpawnOccupied flag decides whether the current
 * entity takes that point or a new point is drawn. Entities are handled in list order, one at a
 * time, and the probe is switched off again once every entity is placed. The method is an
 * IEnumerator, so it does its work only when run as a Unity coroutine.
 */
using GladiatorGame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GladiatorGame.Manager
{
    /// <summary>
    /// Holds no state of its own; all zones, the probe and the combat and map state are read from
    /// the ObjectList singleton on each pass.
    /// </summary>
    public class SpawnManager : MonoBehaviour
    {       
        /// <summary>
        /// Determines where the entities will spawn.
        /// </summary>
        /// <returns>The entities in zones.</returns>
        /// <param name="p_entity">P entity.</param>
        /// <param name="p_type">P type.</param>
        /// <param name="p_wave">P wave.</param>
        public IEnumerator SpawnEntitiesInZones(List<GameObject> p_entity, e_SPAWNTYPE p_type, int p_wave)
        {
			// Index of the next entity to place; it advances only when a point is found free, so
			// an occupied point costs another pass, not an entity.
			int t_currentCharacter = 0;

			// The probe must be active for its occupancy check to work, and it stays active until
			// the last entity is placed.
			ObjectList.Instance.CheckSpawn.gameObject.SetActive(true);
			while (t_currentCharacter < p_entity.Count)
			{
				// Reset on each pass; they are only used when a random zone point is drawn.
				float t_randomPosX = 0.0f;
				float t_randomPosZ = 0.0f;

				switch (p_type)
				{
				case e_SPAWNTYPE.PLAYER:
					// Team players outside a blacksmith challenge get a random point in their
					// city's player zone. Free-for-all and blacksmith challenge players go to a
					// fixed point instead.
					if (!ObjectList.Instance.CombatManager.IsFreeForAll &&
					    ObjectList.Instance.CombatManager.CurrentCombatType != e_COMBATTYPES.BLACKSMITHCHALLENGE)
					{

						if(ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
						{
							// Random.Range with floats picks a value between the bounds' min and
							// max, so the point lies inside the zone's box in X and Z.
							t_randomPosX = Random.Range(ObjectList.Instance.PlayerSpawnZone.bounds.min.x,
						                            ObjectList.Instance.PlayerSpawnZone.bounds.max.x);
						
							t_randomPosZ = Random.Range(ObjectList.Instance.PlayerSpawnZone.bounds.min.z,
						                            ObjectList.Instance.PlayerSpawnZone.bounds.max.z);
						}
						else
						{
							t_randomPosX = Random.Range(ObjectList.Instance.Arena2PlayerSpawnZone.bounds.min.x,
						                            ObjectList.Instance.Arena2PlayerSpawnZone.bounds.max.x);

							t_randomPosZ = Random.Range(ObjectList.Instance.Arena2PlayerSpawnZone.bounds.min.z,
							                            	ObjectList.Instance.Arena2PlayerSpawnZone.bounds.max.z);
						}

						// Players are probed at height 0.5, while mobs use 0.75.
						ObjectList.Instance.CheckSpawn.transform.position = 
							new Vector3(t_randomPosX, 0.5f, t_randomPosZ);
					}
					else
					{
						if(ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
						{
							// The first free-for-all spawn point is raised by 0.75.
							ObjectList.Instance.CheckSpawn.transform.position = ObjectList.Instance.FreeForAllSpawns[0].position + new Vector3(0.0f, 0.75f, 0.0f);
						}
						else
						{
							// Subtracting (63, -0.75, 0) moves the same first free-for-all point
							// 63 units toward negative X and 0.75 up; for example, a point at
							// (100, 0, 5) gives (37, 0.75, 5).
							ObjectList.Instance.CheckSpawn.transform.position = ObjectList.Instance.FreeForAllSpawns[0].position - new Vector3(63.0f, -0.75f, 0.0f);
						}
					}
					break;
				// Mobs are drawn from the zone of their wave, with separate zones in CITY1 and in
				// other cities.
				case e_SPAWNTYPE.MOB:
					// For wave values other than 1, 2 or 3, no case matches, so the probe keeps
					// its last position.
					switch (p_wave)
					{
					case 1:
						if(ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
						{
							t_randomPosX = Random.Range(ObjectList.Instance.Wave1SpawnZone.bounds.min.x,
						                            ObjectList.Instance.Wave1SpawnZone.bounds.max.x);
						
							t_randomPosZ = Random.Range(ObjectList.Instance.Wave1SpawnZone.bounds.min.z,
						                            ObjectList.Instance.Wave1SpawnZone.bounds.max.z);
						}
						else
						{
							t_randomPosX = Random.Range(ObjectList.Instance.Arena2Wave1SpawnZone.bounds.min.x,
						                            ObjectList.Instance.Arena2Wave1SpawnZone.bounds.max.x);

							t_randomPosZ = Random.Range(ObjectList.Instance.Arena2Wave1SpawnZone.bounds.min.z,
							                            ObjectList.Instance.Arena2Wave1SpawnZone.bounds.max.z);
						}

						ObjectList.Instance.CheckSpawn.transform.position =
							new Vector3(t_randomPosX, 0.75f, t_randomPosZ);
						break;
					case 2:
						if(ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
						{
							t_randomPosX = Random.Range(ObjectList.Instance.Wave2SpawnZone.bounds.min.x,
						                            ObjectList.Instance.Wave2SpawnZone.bounds.max.x);
						
							t_randomPosZ = Random.Range(ObjectList.Instance.Wave2SpawnZone.bounds.min.z,
						                            ObjectList.Instance.Wave2SpawnZone.bounds.max.z);
						}
						else
						{
							t_randomPosX = Random.Range(ObjectList.Instance.Arena2Wave2SpawnZone.bounds.min.x,
						                            ObjectList.Instance.Arena2Wave2SpawnZone.bounds.max.x);

							t_randomPosZ = Random.Range(ObjectList.Instance.Arena2Wave2SpawnZone.bounds.min.z,
							                            ObjectList.Instance.Arena2Wave2SpawnZone.bounds.max.z);
						}

						ObjectList.Instance.CheckSpawn.transform.position = 
							new Vector3(t_randomPosX, 0.75f, t_randomPosZ);
						break;
					case 3:
						if(ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
						{
							t_randomPosX = Random.Range(ObjectList.Instance.LastWaveSpawnZone.bounds.min.x,
						                            ObjectList.Instance.LastWaveSpawnZone.bounds.max.x);
						
							t_randomPosZ = Random.Range(ObjectList.Instance.LastWaveSpawnZone.bounds.min.z,
						                            ObjectList.Instance.LastWaveSpawnZone.bounds.max.z);
						}
						else
						{
							t_randomPosX = Random.Range(ObjectList.Instance.Arena2LastWaveSpawnZone.bounds.min.x,
						                            ObjectList.Instance.Arena2LastWaveSpawnZone.bounds.max.x);
						
							t_randomPosZ = Random.Range(ObjectList.Instance.Arena2LastWaveSpawnZone.bounds.min.z,
							                            ObjectList.Instance.Arena2LastWaveSpawnZone.bounds.max.z);
						}

						ObjectList.Instance.CheckSpawn.transform.position =
							new Vector3(t_randomPosX, 0.75f, t_randomPosZ);
						break;
					}
					break;
				}

				// Waiting for the next physics step lets the probe's occupancy flag update for the
				// position just set before it is read.
				yield return new WaitForFixedUpdate();

				// On a free point, the entity is moved to the probe and activated, so later probes
				// can see it as occupying that spot.
				if (!ObjectList.Instance.CheckSpawn.isSpawnOccupied)
				{
					p_entity[t_currentCharacter].transform.position = 
						ObjectList.Instance.CheckSpawn.transform.position;
					
					p_entity[t_currentCharacter].SetActive(true);
					t_currentCharacter++;
				}
			}
			// Switching the probe off after the loop keeps it out of play until the next spawn
			// run.
			ObjectList.Instance.CheckSpawn.gameObject.SetActive(false);
			yield break;
        }
    }
}
