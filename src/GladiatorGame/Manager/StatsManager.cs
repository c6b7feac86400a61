/*
 * Keeps a fighter's attributes (vitality, endurance, strength, agility) and derives hit points,
 * stamina, damage, animation speed and movement speed from them. Each protected Adjust method
 * recomputes the values tied to one attribute, so it must run after that attribute changes.
 * GenerateRandomStats and BlacksmithChallengeStats first set the attributes and then call the
 * adjusters. Random stat totals grow with the current city and the combats won there, both read
 * through the ObjectList singleton. Random names are built from alternating consonants and vowels.
 */
using GladiatorGame;
using UnityEngine;

namespace GladiatorGame.Manager
{
    public class StatsManager : MonoBehaviour
    {
        protected int m_vitality;
        protected int m_totalHP;
        protected int m_currentHP;
        protected int m_endurance;
        protected int m_totalStamina;
        protected float m_currentStamina;
        protected float m_staminaRegenRate;
        protected float m_timeToStartRecover;
        protected int m_strength;
        protected int m_maxStrength;
        protected int m_attackCost;
        protected int m_damage;
        protected int m_agility;
        protected int m_maxAgility;
        protected float m_animationSpeed;
		protected float m_defaultMovementSpeed;
		protected float m_movementSpeed;


		protected void AdjustVitality()
		{
			// The division is integer, so vitality 10 gives 10 * (20 * 2) = 400 hit points, and
			// healing is reset to full.
			m_totalHP = m_vitality * (20 * (m_vitality / 4));
			m_currentHP = m_totalHP;
		}

		protected void AdjustEndurance()
		{
			// For endurance 10, this gives 200 stamina, regen rate 50, a 2.5 recovery delay and
			// attack cost 3. The integer division needs m_endurance above zero, since dividing by
			// zero throws.
			m_totalStamina = m_endurance * 20;
			m_currentStamina = m_totalStamina;
			m_staminaRegenRate = m_totalStamina * 0.25f;
			m_timeToStartRecover = 3.5f - (m_endurance * 0.1f);
			m_attackCost = 30 / m_endurance;
			// From endurance 31 up, 30 / m_endurance is 0, so the cost is raised to 1.
			if (m_attackCost < 1)
			{
				m_attackCost = 1;
			}
		}

		protected void AdjustStrength()
		{
			// Strength of zero or less leaves m_damage unchanged; strength 5 gives damage 20.
			if (m_strength > 0)
			{
				m_damage = 4 * m_strength;
			}
		}

		protected void AdjustAgility()
		{
			// Each agility point adds 2 percent, so agility 10 gives 1.2.
			m_animationSpeed = 1.0f + (m_agility * 0.02f);
		}

		protected void AdjustMovementSpeed()
		{
			// Each agility point adds 0.05 to the default speed, which must be set before this
			// runs.
			m_movementSpeed = m_defaultMovementSpeed + (m_agility * 0.05f);
		}

		protected void GenerateRandomStats()
		{
			// Sets the starting points and the caps on agility and strength by city; any city
			// other than CITY1 or CITY2 gets the highest values.
			int t_baseIncreasedPoints = 0;
			if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
			{
				t_baseIncreasedPoints = 8;
				m_maxAgility = 20;
				m_maxStrength = 20;
			}
			else if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
			{
				t_baseIncreasedPoints = 64;
				m_maxAgility = 25;
				m_maxStrength = 25;
			}
			else
			{
				t_baseIncreasedPoints = 108;
				m_maxAgility = 30;
				m_maxStrength = 30;
			}

			int t_rnd;
			int t_increasedPoints = 0;
			
			// Points grow by 2 per win in the current city up to a threshold, then become a fixed
			// number; for example, 10 wins in CITY1 give 10 * 2 + 8 = 28 points.
			if (ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY1)
			{
				if (ObjectList.Instance.MainManager.CombatWonCity1 < 28)
				{
					t_increasedPoints = (ObjectList.Instance.MainManager.CombatWonCity1 * 2) + t_baseIncreasedPoints;
				}
				else
				{
					t_increasedPoints = 64;
				}
			}
			else if(ObjectList.Instance.WorldMapManager.CurrentCityLocation == e_CITIES.CITY2)
			{
				if (ObjectList.Instance.MainManager.CombatWonCity2 < 32)
				{
					t_increasedPoints = (ObjectList.Instance.MainManager.CombatWonCity2 * 2) + t_baseIncreasedPoints;
				}
				else
				{
					t_increasedPoints = 128;
				}
			}
			else
			{
				if (ObjectList.Instance.MainManager.CombatWonCity3 < 28)
				{
					t_increasedPoints = (ObjectList.Instance.MainManager.CombatWonCity3 * 2) + t_baseIncreasedPoints;
				}
				else
				{
					t_increasedPoints = 160;
				}
			}

			// Points are added onto the current attributes, not reset. With the integer
			// Random.Range excluding its maximum, each point goes with equal chance to vitality,
			// strength or agility while agility is under its cap, and only to vitality or strength
			// once it reaches the cap. Strength at its cap passes its point to vitality, so
			// vitality has no cap.
			for (int t_randomPoints = 0; t_randomPoints < t_increasedPoints; t_randomPoints++)
			{
				if (m_agility < m_maxAgility)
				{
					t_rnd = Random.Range(0, 3);
				}
				else
				{
					t_rnd = Random.Range(0, 2);
				}

				switch (t_rnd)
				{
					case 0:
						m_vitality += 1;
						break;
					case 1:
						if (m_strength < m_maxStrength)
						{
							m_strength += 1;
						}
						else
						{
							m_vitality += 1;
						}
						break;
					case 2:
						m_agility += 1;
						break;
				}
			}
			// Endurance and movement speed are left as they were, so their adjusters are not
			// called here.
			AdjustVitality();
			AdjustStrength();
			AdjustAgility();
		}

		protected void BlacksmithChallengeStats()
		{
			// The opponent gets a quarter of the player's attributes, truncated. Vitality is kept
			// at 4 at least, as below 4 AdjustVitality gives no hit points.
			m_vitality = Mathf.Max(4, (int)(ObjectList.Instance.Character.Vitality * 0.25f));
			// Casting truncates, so a player strength of 10 gives 2.
			m_strength = (int)(ObjectList.Instance.Character.Strength * 0.25f);
			m_agility = (int)(ObjectList.Instance.Character.Agility * 0.25f);
			
			AdjustVitality();
			AdjustStrength();
			AdjustAgility();
			AdjustMovementSpeed();
		}

		protected string GetRandomName()
		{
			// The integer Random.Range excludes its maximum, so names are 3 to 8 letters long.
			int t_nameLength = Random.Range(3, 9);
			
			int t_letter = t_nameLength;
			string t_name = string.Empty;

			// Counting down from the length, even counts get a vowel and odd counts a consonant,
			// so letters alternate. A length of 5 gives consonant, vowel, consonant, vowel,
			// consonant; a length of 6 starts with a vowel. Only the first letter is uppercase.
			while (t_letter > 0)
			{
				if (t_letter % 2 == 0)
				{
					if (t_letter == t_nameLength)
					{ 
						t_name += RandomVowel(true);
					}
					else
					{
						t_name += RandomVowel(false);
					}
				}
				else
				{
					if (t_letter == t_nameLength)
					{
						t_name += RandomConsonant(true);
					}
					else
					{
						t_name += RandomConsonant(false);
					}
				}
				t_letter--;
			}
			return t_name;
		}

		private char RandomVowel(bool p_isFirstLetter)
		{
			switch (Random.Range(0, 5))
			{
				case 0:
				return p_isFirstLetter ? 'A' : 'a';
				case 1:
				return p_isFirstLetter ? 'E' : 'e';
				case 2:
				return p_isFirstLetter ? 'I' : 'i';
				case 3:
				return p_isFirstLetter ? 'O' : 'o';
				case 4:
				return p_isFirstLetter ? 'U' : 'u';
				default:
				return 'y';
			}
		}

		private char RandomConsonant(bool p_isFirstLetter)
		{
			switch (Random.Range(0, 8))
			{
				case 0:
				return p_isFirstLetter ? 'C' : 'c';
				case 1:
				return p_isFirstLetter ? 'L' : 'l';
				case 2:
				return p_isFirstLetter ? 'M' : 'm';
				case 3:
				return p_isFirstLetter ? 'N' : 'n';
				case 4:
				return p_isFirstLetter ? 'R' : 'r';
				case 5:
				return p_isFirstLetter ? 'S' : 's';
				case 6:
				return p_isFirstLetter ? 'T' : 't';
				case 7:
				return p_isFirstLetter ? 'X' : 'x';
				default:
				return 'x';
			}
		}

        /// <summary>
        /// These properties are read-only, so the values change only through this class and its
        /// subclasses.
        /// </summary>
        public int Vitality { get { return m_vitality; } }
        public int CurrentHitPoints { get { return m_currentHP; } }
        public int TotalHitPoints { get { return m_totalHP; } }
        public int Endurance { get { return m_endurance; } }
        public float CurrentStamina { get { return m_currentStamina; } }
        public int TotalStamina { get { return m_totalStamina; } }
        public int Strength { get { return m_strength; } }
        public int Damage { get { return m_damage; } }
        public int Agility { get { return m_agility; } }
        public float AnimationSpeed { get { return m_animationSpeed; } }

    }
}
