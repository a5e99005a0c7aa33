/*
 * Runs the core loop of a symbol-exchange game. The player composes outgoing messages of up to
 * three ideas, researches ideas to learn their real symbols, and requests timed reports while
 * incoming six-symbol messages play back. Start activates one AI object, shuffles eImageID and
 * appends 27 ideas with IDs 1 to 27; the rest of the code finds an idea's entry in ListIdea and
 * eImageID at ID minus one. UI buttons call the public methods, which only set flags, cooldowns
 * and lists. Update advances every timer, reveals message symbols one at a time and hands a
 * finished outgoing message to myAI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{    
    public AudioSource ASource;
    /// <summary>
    /// Chooses which of AI1, AI2 or AI3 Start activates and which report list Update reads: 1 uses
    /// List_RapportEarth_Syn, 2 uses List_RapportEarth_Mil, and any other value uses
    /// List_RapportEarth_Spi.
    /// </summary>
    public int AI;
    public Select_Array SendSelectArray;
    public List<Idea> ListIdea;
    public Button EarthRapportButton;

    public float EarthRapportCooldownValue=30;
    /// <summary>
    /// Seconds left before a pending report text appears. The starting value of -1 means no report
    /// is counting down, so the first request starts one at once.
    /// </summary>
    public float EarthRapportCooldown = -1;

    /// <summary>
    /// Delay before the next outgoing symbol is revealed; it is reset to 0.8 seconds after each
    /// symbol.
    /// </summary>
    public float cooldawnHumanMessage;
    public float cooldawnAlienMessage;
    /// <summary>
    /// Next alien display slot to fill, from 0 to 6; it returns to 0 only in newAlienMessage.
    /// </summary>
    public int cursorAlienMessage;
    public int cursorHumanMessage;

    /// <summary>
    /// True while no alien message is playing. AddNewIdea and SendNewMessage need both end flags
    /// true before the player can compose or send.
    /// </summary>
    public bool endOfAlienCOmmunication = true;
    public bool endOfHumanCOmmunication = true;

    public GameObject ResearchGroup;
    public float ResearchCooldownValue = 10;
    /// <summary>
    /// Seconds left on the running research. The starting value of -1 lets MenuScientific open the
    /// panel before any research has run.
    /// </summary>
    public float ResearchCooldown = -1;
    /// <summary>
    /// Zero-based index of the idea under research, equal to its ID minus one, used for both
    /// ListIdea and eImageID.
    /// </summary>
    public int ResearchId;
    public bool isRechearching=false;
    public Slider SliderResearch;
    public Select_Array ReaserchSelectArray;
    public bool Initiate=false;
    /// <summary>
    /// Index of the next report text. After the tenth report it reaches 10 and the report button is
    /// disabled.
    /// </summary>
    public int CompteurEarthRapport=0;
    /// <summary>
    /// Set while a report countdown is running, so its text is shown once the countdown ends.
    /// </summary>
    public bool ChangeNewText=false;

    public List<string> List_RapportEarth_Syn;
    public List<string> List_RapportEarth_Mil;
    public List<string> List_RapportEarth_Spi;

    public Text TextEarthRapport;
    public Slider SliderEarthRapport;

    public GameObject SendGroup;
    /// <summary>
    /// Number of ideas in the draft, from 0 to 3. It also selects which of SendMessage1 to
    /// SendMessage3 shows the next idea chosen.
    /// </summary>
    public int CursorSendSelect;

    public Image SendMessage1;
    public Image SendMessage2;
    public Image SendMessage3;

    /// <summary>
    /// Idea IDs of the outgoing message, where 0 marks an empty slot; SendNewMessage pads it to
    /// three entries.
    /// </summary>
    public List<int> List_LastHumanMessage;
    /// <summary>
    /// Idea IDs of the incoming message. Playback and research completion both read six slots, and
    /// an ID of 0 displays blanckImage.
    /// </summary>
    public List<int> List_LastAlienMessage;
    public bool NewHumanMessage;

    /// <summary>
    /// Known sprites of ideas 1 to 27; Start pairs each ImageIDn with uImageIDn as the known and
    /// unknown sprites of idea n.
    /// </summary>
    public Sprite ImageID1;
    public Sprite ImageID2;
    public Sprite ImageID3;
    public Sprite ImageID4;
    public Sprite ImageID5;
    public Sprite ImageID6;
    public Sprite ImageID7;
    public Sprite ImageID8;
    public Sprite ImageID9;
    public Sprite ImageID10;
    public Sprite ImageID11;
    public Sprite ImageID12;
    public Sprite ImageID13;
    public Sprite ImageID14;
    public Sprite ImageID15;
    public Sprite ImageID16;
    public Sprite ImageID17;
    public Sprite ImageID18;
    public Sprite ImageID19;
    public Sprite ImageID20;
    public Sprite ImageID21;
    public Sprite ImageID22;
    public Sprite ImageID23;
    public Sprite ImageID24;
    public Sprite ImageID25;
    public Sprite ImageID26;
    public Sprite ImageID27;

    public Sprite uImageID1;
    public Sprite uImageID2;
    public Sprite uImageID3;
    public Sprite uImageID4;
    public Sprite uImageID5;
    public Sprite uImageID6;
    public Sprite uImageID7;
    public Sprite uImageID8;
    public Sprite uImageID9;
    public Sprite uImageID10;
    public Sprite uImageID11;
    public Sprite uImageID12;
    public Sprite uImageID13;
    public Sprite uImageID14;
    public Sprite uImageID15;
    public Sprite uImageID16;
    public Sprite uImageID17;
    public Sprite uImageID18;
    public Sprite uImageID19;
    public Sprite uImageID20;
    public Sprite uImageID21;
    public Sprite uImageID22;
    public Sprite uImageID23;
    public Sprite uImageID24;
    public Sprite uImageID25;
    public Sprite uImageID26;
    public Sprite uImageID27;
  
    /// <summary>
    /// Sprites shown for incoming alien symbols, indexed by idea ID minus one. Start shuffles them
    /// so an unresearched idea appears under an arbitrary sprite, and finishing research on an idea
    /// replaces its entry with that idea's known sprite.
    /// </summary>
    public List<Sprite> eImageID;

    public List<Image> List_AlienMessageImage;
    public List<Image> List_HumanMessageImage;
    public Sprite blanckImage;

    public GameObject HumanCOmmunication;
    public GameObject AlienCOmmunication;

    public GameObject AI1;
    public GameObject AI2;
    public GameObject AI3;

    public Ai_manager myAI;

    public AudioClip ButtonClick;
    public AudioClip TransmissionEnd;
    public AudioClip ResetMessageClick;
    public AudioClip Validate;
    public AudioClip Transmition_1;
    public AudioClip Transmition_2;
    public AudioClip Transmition_3;
    public AudioClip Transmition_4;
    public AudioClip Transmition_5;
    public AudioClip Transmition_6;
    public AudioClip ResaerchENd;
    public AudioClip RapportEarth;
    public AudioClip Victory;
    public AudioClip Defeat;


    // Start is called before the first frame update
    void Start()
    {
        AI = Random.Range(1, 4);
        AI = 1;
        // Activates one of the three AI objects according to AI; the other two are left as they
        // are.
        if (AI == 1)
        {
            AI1.SetActive(true);
        }
        else if (AI == 2)
        {
            AI2.SetActive(true);
        }
        else
        {
            AI3.SetActive(true);
        }

        // Shuffles eImageID in place: each position i swaps with a random position from i to the
        // end, because the int overload of Random.Range excludes its upper bound. With 27 sprites,
        // i=0 draws j from 0 to 26, and the last pass can only swap the entry with itself.
        for(int i=0; i < eImageID.Count; i++)
        {
            Sprite s= eImageID[i];
            int j = Random.Range(i, eImageID.Count);
            eImageID[i]= eImageID[j];
            eImageID[j] = s;
        }

        // Ideas are appended in ID order because later lookups use ListIdea[ID-1]; for that index
        // to match, the list must hold these entries in this order.
        ListIdea.Add(new Idea(1, "Interrogation", ImageID1,  uImageID1));
        ListIdea.Add(new Idea(2, "Positive", ImageID2, uImageID2));
        ListIdea.Add(new Idea(3, "Negative", ImageID3, uImageID3));
        ListIdea.Add(new Idea(4, "You", ImageID4, uImageID4));
        ListIdea.Add(new Idea(5, "Me", ImageID5, uImageID5));
        ListIdea.Add(new Idea(6, "Us", ImageID6, uImageID6));
        ListIdea.Add(new Idea(7, "Pardon", ImageID7, uImageID7));
        ListIdea.Add(new Idea(8, "Home", ImageID8, uImageID8));
        ListIdea.Add(new Idea(9, "Organisation", ImageID9, uImageID9));
        ListIdea.Add(new Idea(10, "Astronomical Object", ImageID10, uImageID10));
        ListIdea.Add(new Idea(11, "Move", ImageID11, uImageID11));
        ListIdea.Add(new Idea(12, "Inorganic", ImageID12, uImageID12));
        ListIdea.Add(new Idea(13, "Life", ImageID13, uImageID13));
        ListIdea.Add(new Idea(14, "Death", ImageID14, uImageID14));
        ListIdea.Add(new Idea(15, "Energy", ImageID15, uImageID15));
        ListIdea.Add(new Idea(16, "Communication", ImageID16, uImageID16));
        ListIdea.Add(new Idea(17, "Exchange", ImageID17, uImageID17));
        ListIdea.Add(new Idea(18, "Military", ImageID18, uImageID18));
        ListIdea.Add(new Idea(19, "Peace", ImageID19, uImageID19));
        ListIdea.Add(new Idea(20, "Reason", ImageID20, uImageID20));
        ListIdea.Add(new Idea(21, "Tool", ImageID21, uImageID21));
        ListIdea.Add(new Idea(22, "Technology", ImageID22, uImageID22));
        ListIdea.Add(new Idea(23, "Spirituality", ImageID23, uImageID23));
        ListIdea.Add(new Idea(24, "Truth", ImageID24, uImageID24));
        ListIdea.Add(new Idea(25, "Sentiment", ImageID25, uImageID25));
        ListIdea.Add(new Idea(26, "High", ImageID26, uImageID26));
        ListIdea.Add(new Idea(27, "Small", ImageID27, uImageID27));
    }

    // Update is called once per frame
    void Update()
    {
        // Each slider fills as its cooldown runs down. With EarthRapportCooldownValue at 30 and 15
        // seconds left, the value is 1-15/30 = 0.5; an idle cooldown of -1 gives a value above 1,
        // which the slider clamps to its maximum.
        SliderEarthRapport.value = 1-EarthRapportCooldown/EarthRapportCooldownValue;
        SliderResearch.value = 1 - ResearchCooldown / ResearchCooldownValue;
        // Research completes on the first frame the cooldown is no longer positive while
        // isRechearching is set. Clearing the flag makes completion run only once per research.
        if (ResearchCooldown > 0)
        {
            ResearchCooldown -= Time.deltaTime;
        }
        else if(isRechearching==true)
        {
            ASource.PlayOneShot(ResaerchENd);
            isRechearching = false;
            // From this point on, incoming messages show this idea's known sprite instead of its
            // shuffled one.
            eImageID[ResearchId] = ListIdea[ResearchId].IdSpriteKnow;
            ListIdea[ResearchId].isknow = true;
            // Updates any displayed alien slot that already holds this idea. Messages store
            // 1-based IDs, hence the comparison with ResearchId+1, and the loop reads six entries
            // of both alien lists.
            for (int i=0; i < 6; i++)
            {
                if (List_LastAlienMessage[i] == ResearchId+1)
                {
                    List_AlienMessageImage[i].sprite= eImageID[ResearchId];
                }
            }        
        }

        // While the report countdown runs, Initiate is cleared each frame, so a press made during
        // the countdown is dropped on the next frame. Once the countdown ends, the pending text is
        // shown and a fresh Initiate starts the next countdown.
        if (EarthRapportCooldown > 0)
        {
            EarthRapportCooldown -= Time.deltaTime;
            Initiate = false;
        }
        else
        {
            if(ChangeNewText==true)
            {
                ASource.PlayOneShot(RapportEarth);
                if(AI==1)
                {
                    TextEarthRapport.text = List_RapportEarth_Syn[CompteurEarthRapport];
                }
                else if(AI == 2)
                {
                    TextEarthRapport.text = List_RapportEarth_Mil[CompteurEarthRapport];
                }
                else
                {
                    TextEarthRapport.text = List_RapportEarth_Spi[CompteurEarthRapport];
                }
                ChangeNewText = false;
                CompteurEarthRapport++;
                // Ten reports use indices 0 to 9. After the tenth the counter is 10 and the button
                // stops accepting presses.
                if (CompteurEarthRapport > 9)
                {
                    EarthRapportButton.interactable = false;
                }
            }
            // The text appears EarthRapportCooldownValue seconds after the request, because
            // ChangeNewText is only acted on once the new countdown has run out.
            if (Initiate)
            {
                EarthRapportCooldown = EarthRapportCooldownValue;
                ChangeNewText = true;
            }
        }

        cooldawnHumanMessage -= Time.deltaTime;
        // While a symbol delay runs, the indicator flickers. Random.Range(1,1000) returns an int
        // from 1 to 999, so about one frame in five (801 to 999) turns it on and about one frame
        // in ten (1 to 99) turns it off.
        if (cooldawnAlienMessage > 0)
        {
            float i = Random.Range(1, 1000);

            if (i > 800)
            {
                AlienCOmmunication.SetActive(true);
            }
            if (i < 100)
            {
                AlienCOmmunication.SetActive(false);
            }
        }
        if (endOfAlienCOmmunication)
        {
            AlienCOmmunication.SetActive(false);
        }
        cooldawnAlienMessage -= Time.deltaTime;
        // Reveals the next alien symbol each time the delay expires, playing one of six
        // transmission clips chosen by Random.Range(1,7), which returns 1 to 6.
        if (cooldawnAlienMessage < 0 && endOfAlienCOmmunication == false)
        {
            int j = Random.Range(1, 7);
            if (j == 1)
            {
                ASource.PlayOneShot(Transmition_1);
            }
            if (j == 2)
            {
                ASource.PlayOneShot(Transmition_2);
            }
            if (j == 3)
            {
                ASource.PlayOneShot(Transmition_3);
            }
            if (j == 4)
            {
                ASource.PlayOneShot(Transmition_4);
            }
            if (j == 5)
            {
                ASource.PlayOneShot(Transmition_5);
            }
            if (j == 6)
            {
                ASource.PlayOneShot(Transmition_6);
            }

            // An ID of 0 is an empty slot. Any other ID takes its sprite from eImageID, so an
            // unresearched idea shows its shuffled sprite.
            if(List_LastAlienMessage[cursorAlienMessage]==0)
            {
                List_AlienMessageImage[cursorAlienMessage].sprite = blanckImage;
            }
            else
            {
                List_AlienMessageImage[cursorAlienMessage].sprite = eImageID[List_LastAlienMessage[cursorAlienMessage]-1];
            }      
            cursorAlienMessage += 1;
            cooldawnAlienMessage = 0.8f;
            // Six symbols make a full alien message, and playback stays stopped until
            // newAlienMessage starts another.
            if (cursorAlienMessage == 6)
            {
                ASource.PlayOneShot(TransmissionEnd);
                endOfAlienCOmmunication = true;
                AlienCOmmunication.SetActive(false);
            }
        }

              
              cooldawnHumanMessage -= Time.deltaTime;
        if (cooldawnHumanMessage > 0)
        {
            float i = Random.Range(1, 1000);

            if (i > 800)
            {
                HumanCOmmunication.SetActive(true);
            }
            if (i < 100)
            {
                HumanCOmmunication.SetActive(false);
            }
        }
        if (endOfHumanCOmmunication)
        {
            HumanCOmmunication.SetActive(false);
        }
        // Outgoing playback also needs a non-empty List_LastHumanMessage, which SendNewMessage has
        // padded to three entries.
        if (cooldawnHumanMessage < 0 && endOfHumanCOmmunication == false && List_LastHumanMessage.Count > 0)
        {
            int j = Random.Range(1, 7);
            if (j == 1)
            {
                ASource.PlayOneShot(Transmition_1);
            }
            if (j == 2)
            {
                ASource.PlayOneShot(Transmition_2);
            }
            if (j == 3)
            {
                ASource.PlayOneShot(Transmition_3);
            }
            if (j == 4)
            {
                ASource.PlayOneShot(Transmition_4);
            }
            if (j == 5)
            {
                ASource.PlayOneShot(Transmition_5);
            }
            if (j == 6)
            {
                ASource.PlayOneShot(Transmition_6);
            }
            // Outgoing symbols use the idea's known or unknown sprite, not the shuffled eImageID
            // sprite used for alien symbols.
            if (List_LastHumanMessage[cursorHumanMessage] != 0)
            {
                if (ListIdea[List_LastHumanMessage[cursorHumanMessage]-1].isknow == true)
                {
                    List_HumanMessageImage[cursorHumanMessage].sprite = ListIdea[List_LastHumanMessage[cursorHumanMessage]-1].IdSpriteKnow;
                }
                else
                {
                    List_HumanMessageImage[cursorHumanMessage].sprite = ListIdea[List_LastHumanMessage[cursorHumanMessage]-1].IdSpriteUnknow;
                }
                
            }
            cursorHumanMessage += 1;
            cooldawnHumanMessage = 0.8f;
            // After the third symbol, every unresearched idea is replaced by 0 before the list
            // goes to myAI, so the receiver only sees known ideas. For example, [4, 18, 0] with
            // only idea 4 known becomes [4, 0, 0].
            if (cursorHumanMessage == 3)
            {
                for (int i=0; i < 3; i++)
                {
                    if (List_LastHumanMessage[i] != 0)
                    {
                        if (ListIdea[List_LastHumanMessage[i]-1].isknow == false)
                        {
                            List_LastHumanMessage[i] =0;
                        }
                    }
                }
                ASource.PlayOneShot(TransmissionEnd);
                Debug.Log("Send "+ List_LastHumanMessage[0].ToString() + "," + List_LastHumanMessage[1].ToString() + "," + List_LastHumanMessage[2].ToString());
                // The list is passed by reference; ResetMessage clears this same list the next
                // time the send menu opens.
                myAI.HumanMessageReceipe(List_LastHumanMessage);              
                endOfHumanCOmmunication = true;
                NewHumanMessage = true;
                HumanCOmmunication.SetActive(true);
                cursorHumanMessage = 0;                            
            }
        }
    }

    /// <summary>
    /// Only records a report request; Update decides when the countdown starts.
    /// </summary>
    public void InitiateFc()
    {
        Initiate = true;
    }

    /// <summary>
    /// Empties the draft and its three preview slots so that AddNewIdea fills from the first slot
    /// again.
    /// </summary>
    public void ResetMessage()
    {
        CursorSendSelect = 0;
        SendMessage1.sprite = blanckImage;
        SendMessage2.sprite = blanckImage;
        SendMessage3.sprite = blanckImage;
        List_LastHumanMessage.Clear();
        ASource.PlayOneShot(ResetMessageClick);
        
    }

    /// <summary>
    /// Starts playback of the draft if it holds at least one idea and no transmission is running;
    /// the first symbol appears after 0.8 seconds.
    /// </summary>
    public void SendNewMessage()
    {
        if (CursorSendSelect>0 && endOfHumanCOmmunication && endOfAlienCOmmunication)
        {
            ASource.PlayOneShot(Validate);
            SendGroup.SetActive(false);
            endOfHumanCOmmunication = false;
            cooldawnHumanMessage = 0.8f;
            cursorHumanMessage = 0;
            // Pads the draft with 0 so that the three-slot reads in Update stay in range. The
            // draft holds CursorSendSelect entries, at least 1 here, so at most two additions are
            // needed.
            if (List_LastHumanMessage.Count < 3)
            {
                List_LastHumanMessage.Add(0);           
            }
            if (List_LastHumanMessage.Count < 3)
            {
                List_LastHumanMessage.Add(0);              
            }

            for (int i=0; i < 3; i++)
            {
                List_HumanMessageImage[i].sprite = blanckImage;
            }
        }
    }

    /// <summary>
    /// Starts playback of the IDs already in List_LastAlienMessage: it blanks every display slot,
    /// and Update reveals the first symbol after 0.5 seconds.
    /// </summary>
    public void newAlienMessage()
    {
        cooldawnAlienMessage = 0.5f;
        cursorAlienMessage = 0;
        endOfAlienCOmmunication = false;

        for (int i=0; i < List_LastAlienMessage.Count; i++)
        {
            List_AlienMessageImage[i].sprite = blanckImage;
        }
    }

    /// <summary>
    /// Picks the idea at ReaserchSelectArray.Selecteur plus ModificateurSelecteur. An idea that is
    /// already known is ignored. Otherwise research runs for ResearchCooldownValue seconds with the
    /// panel hidden, and the panel can only reopen once ResearchCooldown is negative.
    /// </summary>
    public void AddResearch(int ModificateurSelecteur)
    {
        if (ListIdea[ReaserchSelectArray.Selecteur+ ModificateurSelecteur].isknow==false)
        {
            ResearchCooldown = ResearchCooldownValue;
            ResearchGroup.SetActive(false);
            ResearchId = ListIdea[ReaserchSelectArray.Selecteur + ModificateurSelecteur].ID-1;
            isRechearching = true;
        }
    }

    /// <summary>
    /// Appends the chosen idea's ID to the draft and shows it in the next preview slot, using the
    /// known or unknown sprite by research state. The call is ignored once three ideas are chosen
    /// or while either transmission plays.
    /// </summary>
    public void AddNewIdea(int ModificateurSelecteur)
    {
        if (CursorSendSelect < 3 && endOfHumanCOmmunication && endOfAlienCOmmunication) {
            ASource.PlayOneShot(ButtonClick);
            List_LastHumanMessage.Add(ListIdea[SendSelectArray.Selecteur + ModificateurSelecteur].ID);
            if (ListIdea[SendSelectArray.Selecteur + ModificateurSelecteur].isknow == true)
            {
                if (CursorSendSelect == 0)
                {
                    SendMessage1.sprite = ListIdea[SendSelectArray.Selecteur + ModificateurSelecteur].IdSpriteKnow;
                }
                if (CursorSendSelect == 1)
                {
                    SendMessage2.sprite = ListIdea[SendSelectArray.Selecteur + ModificateurSelecteur].IdSpriteKnow;
                }
                if (CursorSendSelect == 2)
                {
                    SendMessage3.sprite = ListIdea[SendSelectArray.Selecteur + ModificateurSelecteur].IdSpriteKnow;
                }
            }
            else
            {
                if (CursorSendSelect == 0)
                {
                    SendMessage1.sprite = ListIdea[SendSelectArray.Selecteur + ModificateurSelecteur].IdSpriteUnknow;
                }
                if (CursorSendSelect == 1)
                {
                    SendMessage2.sprite = ListIdea[SendSelectArray.Selecteur + ModificateurSelecteur].IdSpriteUnknow;
                }
                if (CursorSendSelect == 2)
                {
                    SendMessage3.sprite = ListIdea[SendSelectArray.Selecteur + ModificateurSelecteur].IdSpriteUnknow;
                }
            }
            CursorSendSelect++;
        }
    }

    /// <summary>
    /// Toggles the compose panel only while no outgoing message is playing; opening it always
    /// starts a fresh, empty draft.
    /// </summary>
    public void MenuSendMessage()
    {
        ASource.PlayOneShot(ButtonClick);
        if (SendGroup.activeSelf == true && endOfHumanCOmmunication == true)
        {
            SendGroup.SetActive(false);
        }
        else if (endOfHumanCOmmunication == true)
        {
            SendGroup.SetActive(true);
            ResetMessage();
        }     
    }
    /// <summary>
    /// Closing the panel always works, but opening it needs ResearchCooldown below zero, meaning no
    /// research is counting down.
    /// </summary>
    public void MenuScientific()
    {
        ASource.PlayOneShot(ButtonClick);
        if (ResearchGroup.activeSelf == true)
        {
            ResearchGroup.SetActive(false);
        }
        else if (ResearchCooldown < 0)
        {
            ResearchGroup.SetActive(true);
        }
    }
}
