/*
 * Drives one world NPC's proximity prompt, animations and, for the blacksmith, the hammering
 * scene. Start picks the NPC's canvas and exclamation-mark children by fixed child index according
 * to its type. The trigger callbacks then show, toggle or hide them as a collider tagged "Player"
 * enters, stays in or leaves. SmithingTrigger switches the smithing animation and the shared anvil
 * audio source after short delays. ChangeWeaponBeingHammered shows or hides one equipment object
 * at the fourth shop display position, chosen by city and equipped gear. All shared game state is
 * read through ObjectList.Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GladiatorGame.Manager
{
public class NPCManager : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector; it decides which child indices Start reads and whether the soldier or
    /// blacksmith setup runs.
    /// </summary>
    [SerializeField]
    private e_NPCTYPE m_npc;
    private Animator m_anim;

    /// <summary>
    /// Assigned only in Start, and the trigger callbacks use both fields without null checks, so
    /// Start must have found a Canvas on the chosen child.
    /// </summary>
    private Canvas m_canvas;
    private GameObject m_exclamationMark;

    // Start is called before the first frame update
    void Start()
    {
        m_anim = GetComponent<Animator>();

        // WEIRDGUY and BESTIARYQUEST read children 10 and 11, SOLDIER and TRAVELER read 9 and 10,
        // and every other type reads 12 and 13. Each NPC's child order must match, or GetChild
        // throws for an index out of range.
        if (m_npc == e_NPCTYPE.WEIRDGUY || m_npc == e_NPCTYPE.BESTIARYQUEST)
        {
            m_canvas = transform.GetChild(10).GetComponent<Canvas>();
            m_exclamationMark = transform.GetChild(11).gameObject;
        }
        else if (m_npc == e_NPCTYPE.SOLDIER || m_npc == e_NPCTYPE.TRAVELER)
        {
            m_canvas = transform.GetChild(9).GetComponent<Canvas>();
            m_exclamationMark = transform.GetChild(10).gameObject;

            if (m_npc == e_NPCTYPE.SOLDIER)
            {
                // Only the soldier sets "IsAlive" here; the traveler gets no animator change.
                m_anim.SetBool("IsAlive", true);
            }
        }
        else
        {
            m_canvas = transform.GetChild(12).GetComponent<Canvas>();
            m_exclamationMark = transform.GetChild(13).gameObject;

            if (m_npc == e_NPCTYPE.BLACKSMITH)
            {
                // The blacksmith starts hammering at spawn: the animation begins after 0.75 s and
                // the anvil sound after a further 0.25 s.
                StartCoroutine(SmithingTrigger(true));
            }
        }
    }
       
    private void OnTriggerEnter(Collider p_other)
    {
        if (p_other.tag == "Player")
        {
            m_canvas.gameObject.SetActive(true);
            m_exclamationMark.SetActive(true);
        }
    }

    private void OnTriggerStay(Collider p_other)
    {
        // While the player stays inside, the mark is hidden whenever the joystick object is
        // inactive in the hierarchy and shown again once it is active.
        if (p_other.tag == "Player" && !ObjectList.Instance.Joystick.gameObject.activeInHierarchy)
        {
            m_exclamationMark.SetActive(false);
        }
        else if (p_other.tag == "Player" && ObjectList.Instance.Joystick.gameObject.activeInHierarchy)
        {
            m_exclamationMark.SetActive(true);
        }

        // This block does not test the tag, so any collider inside a WEIRDGUY trigger runs it on
        // every physics step while the reward video is marked as watched and the reward menu
        // image's second child is active. Each run rewrites the first gold text and calls both
        // RewardManager menu methods.
        if (m_npc == e_NPCTYPE.WEIRDGUY && ObjectList.Instance.MainManager.HasAlreadyWatchedRewardVideo
            && ObjectList.Instance.RewardVideoMenuImage.transform.GetChild(1).gameObject.activeInHierarchy)
        {
            ObjectList.Instance.GoldAmountText[0].text = ObjectList.Instance.MainManager.GoldAmount.ToString();
            ObjectList.Instance.RewardManager.RewardVideoMenu();
            ObjectList.Instance.RewardManager.RewardInfoMenu();
        }
    }

    private void OnTriggerExit(Collider p_other)
    {
        if (p_other.tag == "Player")
        {
            m_canvas.gameObject.SetActive(false);
            m_exclamationMark.SetActive(false);
        }
    }

    /// <summary>
    /// With true, it waits 0.75 s, sets "IsSmithing", waits 0.25 s, enables the anvil source, and
    /// plays it only if it is not already playing and its object is active. With false, it waits
    /// 0.25 s, then clears the flag and disables the source.
    /// </summary>
    public IEnumerator SmithingTrigger(bool p_isOn)
    {
        if (p_isOn)
        {
            yield return new WaitForSeconds(0.75f);
            m_anim.SetBool("IsSmithing", true);

            yield return new WaitForSeconds(0.25f);
            ObjectList.Instance.AnvilAudioSource.enabled = true;

            if (!ObjectList.Instance.AnvilAudioSource.isPlaying 
                && ObjectList.Instance.AnvilAudioSource.gameObject.activeInHierarchy)
            {
                ObjectList.Instance.AnvilAudioSource.Play();
            }
        }
        else
        {
            yield return new WaitForSeconds(0.25f);
            m_anim.SetBool("IsSmithing", false);
            ObjectList.Instance.AnvilAudioSource.enabled = false;
        }
    }

    public IEnumerator ChangeWeaponBeingHammered(bool p_activate)
    {
        // Equipment is moved or hidden only after the current frame has finished rendering.
        yield return new WaitForEndOfFrame();

        if (p_activate)
        {
            // Each city has a pair of equipment indices. The first (16, 42 or 65) is placed unless
            // its name equals equipped gear entry 3, in which case the second (11, 40 or 59) is
            // placed. For example, in CITY2 with item 42 equipped, item 40 appears.
            switch (ObjectList.Instance.WorldMapManager.CurrentCityLocation)
            {
                case e_CITIES.CITY1:
                    if (ObjectList.Instance.AllGameEquipment[16].name != ObjectList.Instance.EquipmentManager.EquippedGearNames[3])
                    {
                        ObjectList.Instance.AllGameEquipment[16].transform.position = ObjectList.Instance.ShopEquipmentPos[3].position;
                        ObjectList.Instance.AllGameEquipment[16].transform.rotation = ObjectList.Instance.ShopEquipmentPos[3].rotation;
                        ObjectList.Instance.AllGameEquipment[16].SetActive(true);
                    }
                    else
                    {
                        ObjectList.Instance.AllGameEquipment[11].transform.position = ObjectList.Instance.ShopEquipmentPos[3].position;
                        ObjectList.Instance.AllGameEquipment[11].transform.rotation = ObjectList.Instance.ShopEquipmentPos[3].rotation;
                        ObjectList.Instance.AllGameEquipment[11].SetActive(true);
                    }
                    break;
                case e_CITIES.CITY2:
                    if (ObjectList.Instance.AllGameEquipment[42].name != ObjectList.Instance.EquipmentManager.EquippedGearNames[3])
                    {
                        ObjectList.Instance.AllGameEquipment[42].transform.position = ObjectList.Instance.ShopEquipmentPos[3].position;
                        ObjectList.Instance.AllGameEquipment[42].transform.rotation = ObjectList.Instance.ShopEquipmentPos[3].rotation;
                        ObjectList.Instance.AllGameEquipment[42].SetActive(true);
                    }
                    else
                    {
                        ObjectList.Instance.AllGameEquipment[40].transform.position = ObjectList.Instance.ShopEquipmentPos[3].position;
                        ObjectList.Instance.AllGameEquipment[40].transform.rotation = ObjectList.Instance.ShopEquipmentPos[3].rotation;
                        ObjectList.Instance.AllGameEquipment[40].SetActive(true);
                    }
                    break;
                case e_CITIES.CITY3:
                    if (ObjectList.Instance.AllGameEquipment[65].name != ObjectList.Instance.EquipmentManager.EquippedGearNames[3])
                    {
                        ObjectList.Instance.AllGameEquipment[65].transform.position = ObjectList.Instance.ShopEquipmentPos[3].position;
                        ObjectList.Instance.AllGameEquipment[65].transform.rotation = ObjectList.Instance.ShopEquipmentPos[3].rotation;
                        ObjectList.Instance.AllGameEquipment[65].SetActive(true);
                    }
                    else
                    {
                        ObjectList.Instance.AllGameEquipment[59].transform.position = ObjectList.Instance.ShopEquipmentPos[3].position;
                        ObjectList.Instance.AllGameEquipment[59].transform.rotation = ObjectList.Instance.ShopEquipmentPos[3].rotation;
                        ObjectList.Instance.AllGameEquipment[59].SetActive(true);
                    }
                    break;
                // Any other city value places nothing.
                default:
                    break;
            }
        }
        else
        {
            // Hiding ignores the current city and runs the same name test for all three pairs, so
            // whichever item of each pair the show branch would pick is deactivated.
            if (ObjectList.Instance.AllGameEquipment[16].name != ObjectList.Instance.EquipmentManager.EquippedGearNames[3])
            {
                ObjectList.Instance.AllGameEquipment[16].SetActive(false);
            }
            else
            {
                ObjectList.Instance.AllGameEquipment[11].SetActive(false);
            }

            if (ObjectList.Instance.AllGameEquipment[42].name != ObjectList.Instance.EquipmentManager.EquippedGearNames[3])
            {
                ObjectList.Instance.AllGameEquipment[42].SetActive(false);
            }
            else
            {
                ObjectList.Instance.AllGameEquipment[40].SetActive(false);
            }

            if (ObjectList.Instance.AllGameEquipment[65].name != ObjectList.Instance.EquipmentManager.EquippedGearNames[3])
            {
                ObjectList.Instance.AllGameEquipment[65].SetActive(false);
            }
            else
            {
                ObjectList.Instance.AllGameEquipment[59].SetActive(false);
            }
        }
    }
}
}
