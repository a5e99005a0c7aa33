/*
 * Drives the alien side of a dialogue carried as word ids. A human message enters through
 * HumanMessageReceipe, which keeps its first three ids and sets flags: question, insult, respect,
 * compliment, the answer to a pending question, or a concept to teach. The next Update turns those
 * flags into one six-word reply and hands it to GameManager through SendMessage. Update also runs
 * a 60-second silence countdown that sends nudges and raises AngryPercent, and for AI type 1 it
 * asks scripted questions about being pacific, trading and an embassy, each unlocked by the answer
 * to the one before. Two of the ending flags are applied at the start of the next Update by hiding
 * gameGroup and showing an ending panel.
 */
using System.Collections.Generic; //List
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Ai_manager : MonoBehaviour {

    /// <summary>
    /// Set when the alien picks the destruction ending; Update reads it at the start of each frame
    /// to swap gameGroup for EndingDestruction.
    /// </summary>
    public bool Ending_EngageDestruction;
    /// <summary>
    /// Set when an AI of type 1 or 3 gives up after more than 25 messages without basic
    /// comprehension.
    /// </summary>
    public bool Ending_Leave;
    /// <summary>
    /// Set once the human accepts the embassy question; Update then swaps gameGroup for
    /// EndingTrade.
    /// </summary>
    public bool Ending_Ambassady;
    public GameManager game;
    public GameObject gameGroup;

    public GameObject EndingTrade;
    public GameObject EndingDestruction;

    /// <summary>
    /// Copied from game.AI every frame; 1 gets the scripted questions and its own answers, and
    /// types 1 and 3 take smaller anger penalties for silence.
    /// </summary>
    public int AI = 0;

    /// <summary>
    /// Seconds left before the alien reacts to silence; counts down in Update, is reset to 60 by
    /// each human message and keeps going negative to time the later nudges.
    /// </summary>
    public float WaitResponses = 0;
    /// <summary>
    /// Number of silence nudges already sent, so each threshold fires once; reset to 0 by each
    /// human message.
    /// </summary>
    public float WaitStep = 0;

    /// <summary>
    /// Anger score: an insult adds 10, a compliment takes 5 and respect takes 30, while silence
    /// adds more; for AI 1, above 30 brings a warning and above 50 the destruction ending, and the
    /// embassy offer needs it below 0.
    /// </summary>
    public float AngryPercent = 0;

    /// <summary>
    /// Reply built in Update; every array assigned here has six entries, which the log in
    /// SendMessage reads.
    /// </summary>
    public int[] MessageSend;
    /// <summary>
    /// Last human message as exactly three word ids; indexed 0 to 2 in Update and
    /// HumanMessageReceipe.
    /// </summary>
    public List<int> HumanMessage;
    /// <summary>
    /// Count of human messages; gates the no-comprehension ending (over 25) and the AI 1 questions
    /// (over 5, 15 and 20).
    /// </summary>
    public int nbMessageReceive = 0;
    /// <summary>
    /// Set by HumanMessageReceipe and cleared after Update sends its reply, so each human message
    /// gets one answer.
    /// </summary>
    public bool needToResponse = false;
    /// <summary>
    /// Becomes true on the first human message whose first two words are non-zero and is never
    /// reset here; until then replies are random.
    /// </summary>
    public bool basic_comprehension = false;
    public bool HumanAskQuestion = false;
    /// <summary>
    /// 0 until the welcome is sent, then 1; after that the plain reply is good or bad depending on
    /// mood.
    /// </summary>
    public int welcome_phase = 0;

    public bool knowHuman;
    /// <summary>
    /// Word id the human gave when asked who they are; reused in later pacific answers once
    /// knowHuman is set.
    /// </summary>
    public int believeHumanIs;

    public bool WaitSpecificResponse = false;
    /// <summary>
    /// Selects the pending question that WaitSpecificResponse refers to, numbered 1 to 4 in the
    /// branches of Update.
    /// </summary>
    public int IDSpecificResponse = 0;
    /// <summary>
    /// Set by HumanMessageReceipe when a reply matches the pending question's patterns; cleared
    /// each time a question is asked.
    /// </summary>
    public bool AnswerResponse = false;

    public bool newConcept = false;
    /// <summary>
    /// Word id to teach back (23, 24 or 9), echoed by Update in both halves of its reply.
    /// </summary>
    public int newConceptID = 0;

    /// <summary>
    /// Progress of the pacific question: 0 not asked, 1 asked, 2 agreed, -1 refused; Trade and
    /// Ambassady follow the same values.
    /// </summary>
    public int HumanWouldBePacific = 0;
    public int Trade = 0;
    public int Ambassady = 0;

    /// <summary>
    /// One-shot flags set by HumanMessageReceipe and cleared by the matching Update branch once its
    /// reply is sent.
    /// </summary>
    public bool Insult = false;
    public bool Compliment = false;
    public bool Respect = false;

    /// <summary>
    /// Warning keeps the AI 1 war warning to one message; Threatened, set by a refusal to be
    /// pacific and cleared by respect, blocks the count-driven AI 1 questions.
    /// </summary>
    public bool Warning = false;
    public bool Threatened = false;

    // Use this for initialization
    void Start () {

        // Gives the human 60 s before the first silence nudge, and 5 s before the AI 1 checks,
        // which need WaitResponses below 55.
        WaitResponses = 60;

        // Seeds three entries so the HumanMessage reads in Update work before any message arrives;
        // these values match none of the ids the code compares against.
        HumanMessage.Add(66);
        HumanMessage.Add(66);
        HumanMessage.Add(0);

        Ending_EngageDestruction = false;
        Ending_Leave = false;
        Ending_Ambassady = false;
    }

    /// <summary>
    /// Clears the three ending flags only; panels that Update has already switched stay as they
    /// are.
    /// </summary>
    public void ResetEnding()
    {
        Ending_EngageDestruction = false;
        Ending_Leave = false;
        Ending_Ambassady = false;
    }
    /// <summary>
    /// Runs each frame: applies ending flags, answers a waiting human message, escalates on silence
    /// and, for AI 1, raises scripted questions; several messages can go out in the same frame.
    /// </summary>
    void Update() {

        // Flags are applied before the dialogue logic, so a flag set later in this frame takes
        // effect on the next one.
        if (Ending_Ambassady)
        {
            gameGroup.SetActive(false);
            EndingTrade.SetActive(true);
        }

        if (Ending_EngageDestruction)
        {
            gameGroup.SetActive(false);
            EndingDestruction.SetActive(true);
        }

        // Mirroring game.AI each frame means a change in GameManager switches personality at once.
        AI = game.AI;
        // Goes negative 60 s after the last human message; the silence checks below compare it
        // against 0, -30, -60, -90 and -180.
        WaitResponses -= Time.deltaTime;

        //Receive Message
        if (needToResponse)
        {
            // Default reply, sent unchanged if no branch below assigns one; for example, a roll of
            // exactly 75 matches none of the random cases.
            MessageSend = new int[] { 0, 0, 0, 1, 0, 0};

            //Not understand Send random message
            if (!basic_comprehension)
            {
                // Ends the game after more than 25 messages without comprehension; the default
                // reply is still sent this frame.
                if (nbMessageReceive > 25 )
                {
                    if (AI == 1 || AI == 3)
                    {
                        Ending_Leave = true;
                    }
                    else
                    {
                        Ending_EngageDestruction = true;
                    }
                }
                else
                {
                    // Random.Range with int arguments excludes the upper bound, so r runs from 1
                    // to 99 and each of the four replies gets roughly a quarter.
                    int r = Random.Range(1, 100);

                    if (r < 25)
                    {
                        MessageSend = new int[] { 1, 1, 1, 1, 1, 1 };
                    }
                    else if (r < 50)
                    {
                        MessageSend = new int[] { 1, 1, 0, 1, 1, 1 };

                    }
                    else if (r < 75)
                    {
                        MessageSend = new int[] { 16, 3, 0, 16, 3, 0 };
                    }
                    else if (r > 75)
                    {

                        MessageSend = new int[] { 4, 16, 1, 4, 16, 1 };
                    }
                }
            }
            //We understand know, classic question/answer phase
            else if (!HumanAskQuestion && basic_comprehension && !WaitSpecificResponse && !newConcept && !Insult && !Compliment && !Respect)
            {
                if (welcome_phase < 1)
                {
                    welcome_phase = 1;
                    MessageSend = new int[] { 4, 16, 1, 16, 2, 0 }; //welcome
                }
                else if (welcome_phase == 1)
                {
                    // Example: with AngryPercent 12 and HumanWouldBePacific at 0 or -1 the bad
                    // reply goes out; any agreement state above 0, or anger below 5, gives the
                    // good one.
                    if (HumanWouldBePacific > 0 || AngryPercent < 5)
                    {
                        MessageSend = new int[] { 16, 2, 0, 16, 2, 0 }; //good
                    }
                    else
                    {
                        MessageSend = new int[] { 16, 3, 0, 16, 3, 0 }; //bad
                    }
                }
            }
            else if (!HumanAskQuestion && basic_comprehension && !WaitSpecificResponse && !newConcept && Insult)
            {
                // Reached only when Insult is set and no earlier branch took the message; three
                // insults bring anger to 30 and a fourth passes the AI 1 warning line.
                MessageSend = new int[] { 4, 3, 0, 4, 3, 0 }; //Insult
                AngryPercent += 10;
                Insult = false;
            }
            //We understand know, the human ask question
            else if (HumanAskQuestion && basic_comprehension && !WaitSpecificResponse && !newConcept && !Insult && !Compliment && !Respect )
            {
                // Consumes the question flag; the generic reply below is replaced only for the
                // exact three-word questions matched after it, and AI 1 answers those differently.
                HumanAskQuestion = false;

                MessageSend = new int[] { 1, 0, 0, 1, 1, 1 };

                Debug.Log("Send " + HumanMessage[0] + "," + HumanMessage[1]+ "," + HumanMessage[2]);

                // Matches the question {4,1,0}; if the human is still unknown, this also opens
                // pending question 1, whose answer HumanMessageReceipe checks.
                if (HumanMessage[0] == 4 && HumanMessage[1] == 1 && HumanMessage[2]== 0)
                {
                    if (AI ==1)
                    {
                        MessageSend = new int[] { 5, 12, 22, 4, 1, 0}; //are you enemy ?
                    }
                    else if (AI == 2)
                    {
                        MessageSend = new int[] { 5, 0, 0, 4, 1, 0 };//default yes
                    }
                    else
                    {
                        MessageSend = new int[] { 5, 0, 0, 4, 1, 0 }; //default yes
                    }

                    if (!knowHuman)
                    {
                        IDSpecificResponse = 1;
                        WaitSpecificResponse = true;
                        AnswerResponse = false;
                    }
                }
                // Matches {4,8,1}; only AI 1 gets a specific answer, the others keep the generic
                // reply.
                if (HumanMessage[0] == 4 && HumanMessage[1] == 8 && HumanMessage[2] == 1)
                {
                    if (AI == 1)
                    {
                        MessageSend = new int[] { 5, 8, 15, 15, 8, 10}; //what 5 next ?
                    }
                    else if (AI == 2)
                    {
                        MessageSend = new int[] { 1, 0, 0, 1, 1, 1}; //what is 5 next ?
                    }
                    else
                    {
                        MessageSend = new int[] { 1, 0, 0, 1, 1, 1}; //what is 5 next ?
                    }
                }
                // Matches {4,10,1}, again answered specifically only by AI 1.
                if (HumanMessage[0] == 4 && HumanMessage[1] == 10 && HumanMessage[2] == 1)
                {
                    if (AI == 1)
                    {
                        MessageSend = new int[] { 10, 11, 26, 10, 8, 5}; //How much happy today 
                    }
                    else if (AI == 2)
                    {
                        MessageSend = new int[] { 1, 0, 0, 1, 1, 1}; //what the first new word tell me
                    }
                    else
                    {
                        MessageSend = new int[] { 1, 0, 0, 1, 1, 1}; //what the first new word tell me
                    }
                }
                // Matches {4,11,1}, again answered specifically only by AI 1.
                if (HumanMessage[0] == 4 && HumanMessage[1] == 11 && HumanMessage[2] == 1)
                {
                    if (AI == 1)
                    {
                        MessageSend = new int[] { 5, 11, 26, 11, 26, 26}; //Do you learn language other people fast ?
                    }
                    else if (AI == 2)
                    {
                        MessageSend = new int[] { 1, 0, 0, 1, 1, 1}; //What is a verb ?
                    }
                    else
                    {
                        MessageSend = new int[] { 1, 0, 0, 1, 1, 1}; //What is a verb ?
                    }
                }
                if (HumanMessage[0] == 4 && HumanMessage[1] == 11 && HumanMessage[2] == 1)
                {
                    if (AI == 1)
                    {
						MessageSend = new int[] { 5, 11, 26, 11, 26, 26}; //Have you learn language other people fast ?
                    }
                    else if (AI == 2)
                    {
                        MessageSend = new int[] { 1, 0, 0, 1, 1, 1}; //What is a verb ?
                    }
                    else
                    {
                        MessageSend = new int[] { 1, 0, 0, 1, 1, 1}; //What is a verb ?
                    }
                }
            }
            else if (WaitSpecificResponse && !newConcept)
            {
                // While a question is pending, each message is checked against it; until
                // AnswerResponse is set, the alien repeats or rephrases the question.
                if (IDSpecificResponse == 1)//Who are you ?
                {
                    if (AnswerResponse)
                    {
                        WaitSpecificResponse = false;

                        // Example: after the reply {5,13,0} the alien sends {4,13,0,16,2,0} and
                        // stores 13 as believeHumanIs.
                        MessageSend = new int[] { 4, HumanMessage[1], 0, 16, 2, 0 };

                        knowHuman = true;
                        believeHumanIs = HumanMessage[1];
                    }
                    else
                    {
                        if (AI == 1)
                        {
                            MessageSend = new int[] { 5, 12, 22, 4, 1, 0 }; //are you enemy ?
                        }
                        else if (AI == 2)
                        {
                            MessageSend = new int[] { 5, 0, 0, 1, 1, 1 };//dont ask question i dont want/time know
                        }
                        else
                        {
                            MessageSend = new int[] { 5, 0, 0, 1, 1, 1 }; //dont ask question i dont want/time know
                        }
                    }
                }
                if (IDSpecificResponse == 2)//Be pacific ?
                {
                    // HumanWouldBePacific reaches 2 or -1 only when HumanMessageReceipe matched an
                    // answer; the refusal case has also set Threatened.
                    if (AnswerResponse && HumanWouldBePacific == 2)
                    {
                        WaitSpecificResponse = false;

                        if (knowHuman)
                        {
                            MessageSend = new int[] { 4, 25, 2, believeHumanIs, 2, 0 };//Be pacific at you
                        }
                        else
                        {
                            MessageSend = new int[] { 4, 25, 2, 5, 25, 2};//Be pacific
                        }
                    }
                    else if (AnswerResponse && HumanWouldBePacific == -1)
                    {
                        WaitSpecificResponse = false;

                        if (knowHuman)
                        {
                            MessageSend = new int[] { 4, 25, 3, believeHumanIs, 3, 0 }; //dont be pacific at you
                        }
                        else
                        {
                            MessageSend = new int[] { 4, 25, 3, 5, 3, 3}; //dont be pacific
                        }
                    }
                    else
                    {
                        MessageSend = new int[] { 4, 25, 2, 4, 19, 1}; //be pacfific trust me
                    }
                }
                if (IDSpecificResponse == 3)//trade with us
                {
                    if (AnswerResponse && Trade == 2)
                    {
                        WaitSpecificResponse = false;
                        MessageSend = new int[] { 6, 17, 2, 17, 2, 0}; //YES we trade with you
                    }
                    else if (AnswerResponse && Trade == -1)
                    {
                        WaitSpecificResponse = false;

                        MessageSend = new int[] { 4, 3, 0, 4, 20, 3 }; //NO you will steal
                    }
                    else
                    {
                        MessageSend = new int[] { 6, 17, 1, 16, 1, 0}; //Do you want resource
                    }
                }
                if (IDSpecificResponse == 4)//Ambassade with us
                {
                    if (AnswerResponse && Ambassady == 2)
                    {
                        WaitSpecificResponse = false;
                        MessageSend = new int[] { 5, 11, 2, 6, 7, 0}; //YES we think friends
                        // The check at the start of the next Update then hides the game and shows
                        // EndingTrade.
                        Ending_Ambassady = true;
                    }
                    else if (AnswerResponse && Ambassady == -1)
                    {
                        WaitSpecificResponse = false;
                        MessageSend = new int[] { 5, 11, 3, 5, 25, 3 }; //NO we want to destroy you
                    }
                    else
                    {
                        MessageSend = new int[] { 5, 11, 1, 11, 8, 4}; //Are you friends me ?
                    }
                }
            }
            //New Concept send to human
            else if(newConcept)
            {
                // Echoes the taught word id in both halves of the message.
                MessageSend = new int[] { newConceptID, 1, 1, newConceptID, 1, 1 };
                newConcept = false;
            }
            //Receive Compliment, and be more pacifie
            else if (!HumanAskQuestion && basic_comprehension && !WaitSpecificResponse && !newConcept && !Insult && Compliment && !Respect)
            {
                // A compliment lowers anger by 5, so enough of them can take it below 0 for the
                // embassy offer.
                MessageSend = new int[] { 6, 25, 2, 0, 0, 0 };
                AngryPercent += -5;
                Compliment = false;
            }
            //Receive Respect
            else if (basic_comprehension && !WaitSpecificResponse && !newConcept && !Insult && !Compliment && Respect)
            {
                // Respect resets the mood: anger drops by 30, threat and warning clear, the
                // pacific state returns to 0 and refused trade or embassy states return to 0, so
                // AI 1 can ask those questions again.
                MessageSend = new int[] { 4, 7, 0, 6, 7, 0 }; //Thanks our reports
                AngryPercent += -30;
                Threatened = false;
                Respect = false;
                HumanWouldBePacific = 0; // Be pacific never to human
                Warning = false;
                if (Trade < 0)
                {
                    Trade = 0;
                }
                if (Ambassady < 0)
                {
                    Ambassady = 0;
                }
            }

            SendMessage(MessageSend);
            // Cleared after sending so the same message is not answered again next frame.
            needToResponse = false;
        }

        //Wait for human
        if (WaitResponses < 0 )
        {
            //Send why are you not answering
            if (WaitStep == 0)
            {
                // First nudge, 60 s after the last human message; WaitStep makes each step fire
                // once, with later steps at 90, 120 and 150 s and the anger jump at 240 s.
                MessageSend = new int[] { 4, 1, 0, 0, 0, 0 }; //Huh
                SendMessage(MessageSend);
                WaitStep++;
                // Over the four nudges, types 1 and 3 gain 2+5+5+5 = 17 anger, other types
                // 10+20+20+20 = 70.
                if (AI == 1 || AI == 3)
                {
                    AngryPercent += 2;
                }
                else
                {
                    AngryPercent += 10;
                }
            }
            if (WaitResponses< -30 && WaitStep == 1)
            {
                MessageSend = new int[] { 16, 16, 16, 16, 16, 16}; //???
                SendMessage(MessageSend);
                WaitStep++;

                if (AI == 1 || AI == 3)
                {
                    AngryPercent += 5;
                }
                else
                {
                    AngryPercent += 20;
                }
            }
            if (WaitResponses < -60 && WaitStep == 2)
            {
                MessageSend = new int[] { 16, 16, 16, 16, 16, 16 }; //???
                SendMessage(MessageSend);
                WaitStep++;

                if (AI == 1 || AI == 3)
                {
                    AngryPercent += 5;
                }
                else
                {
                    AngryPercent += 20;
                }
            }
            if (WaitResponses < -90 && WaitStep == 3)
            {
                MessageSend = new int[] { 16, 16, 16, 16, 16, 16 }; //???
                SendMessage(MessageSend);
                WaitStep++;

                if (AI == 1 || AI == 3)
                {
                    AngryPercent += 5;
                }
                else
                {
                    AngryPercent += 20;
                }
            }
            if (WaitResponses < -180 && WaitStep == 4)
            {
                // After 240 s of silence anger passes every threshold; for AI 1 with no warning
                // yet, the warning and the destruction reply below both fire in this same frame
                // because the two checks run one after the other.
                AngryPercent += 2000;
                WaitStep++;
            }
        }

        //E1
        if (AI == 1)
        {
            //Would you be pacific ? Yes Trust me in game
            if (!Threatened && nbMessageReceive > 5 && WaitResponses < 55 && HumanWouldBePacific == 0 && !WaitSpecificResponse)
            {
                // Asked once more than 5 messages have arrived, at least 5 s after the last one,
                // with no other question pending; setting HumanWouldBePacific to 1 keeps it from
                // repeating.
                MessageSend = new int[] { 4, 25, 2, 4, 19, 1}; //Would you be pacific at you
                SendMessage(MessageSend);
                HumanWouldBePacific = 1;
                IDSpecificResponse = 2;

                WaitSpecificResponse = true;
                AnswerResponse = false;
            }
            // Same question, triggered by the human using word 19 in any slot; since | binds
            // tighter than &&, this reads as both conditions and any of the three word checks,
            // without the Threatened or pending-question checks.
            if (HumanWouldBePacific == 0 && WaitResponses < 55 && HumanMessage[0] == 19 | HumanMessage[1] == 19 | HumanMessage[2] == 19)
            {
                MessageSend = new int[] { 4, 25, 2, 4, 19, 1 }; //Would you be pacific at you
                SendMessage(MessageSend);
                HumanWouldBePacific = 1;
                IDSpecificResponse = 2;

                WaitSpecificResponse = true;
                AnswerResponse = false;
            }
            //Do you want trade ? Yes Trust me in game
            if (!Threatened && HumanWouldBePacific == 2 && nbMessageReceive > 15 && WaitResponses < 55 && Trade ==0 && !WaitSpecificResponse)
            {
                // Trade offer needs the pacific question answered yes and more than 15 messages;
                // Trade becomes 1 so it is asked once.
                MessageSend = new int[] { 6, 17, 1, 16, 1, 0 }; 
                SendMessage(MessageSend);
                Trade = 1;
                IDSpecificResponse = 3;

                WaitSpecificResponse = true;
                AnswerResponse = false;
            }
            if (HumanWouldBePacific == 2 && Trade == 0 && WaitResponses < 55 && HumanMessage[0] == 17 | HumanMessage[1] == 17 | HumanMessage[2] == 17)
            {
                // Same trade question, triggered by the human using word 17 in any slot once
                // pacific agreement is given.
                MessageSend = new int[] { 6, 17, 1, 16, 1, 0 }; //Would you trade with you ?
                SendMessage(MessageSend);
                Trade = 1;
                IDSpecificResponse = 3;

                WaitSpecificResponse = true;
                AnswerResponse = false;
            }
            //Do you want ambassady ? trust me
            if (!Threatened && HumanWouldBePacific == 2 && AngryPercent < 0 && nbMessageReceive > 20 && WaitResponses < 55 && Trade == 2 && !WaitSpecificResponse && Ambassady == 0)
            {
                // Embassy offer needs agreement to be pacific and to trade, negative anger and
                // over 20 messages; anger at 0 is not enough, but one compliment taking it to -5
                // is.
                MessageSend = new int[] { 5, 11, 1, 11, 8, 4 }; //Are you friends me ?
                SendMessage(MessageSend);
                Ambassady = 1;
                IDSpecificResponse = 4;

                WaitSpecificResponse = true;
                AnswerResponse = false;
            }
            //Warning
            if (!Warning && WaitResponses < 55 && AngryPercent > 30)
            {
                // Fires once when anger first passes 30; Warning stays set until respect clears
                // it.
                MessageSend = new int[] { 5, 14, 3, 4, 3, 0 }; //Do you want war with us ?
                SendMessage(MessageSend);
                Warning = true;
            }
            //Warning But Still angry
            if (Warning && WaitResponses < 55 && AngryPercent > 50 && !Ending_EngageDestruction)
            {
                // Once warned, anger above 50 sends the final reply and sets the destruction flag,
                // which the guard keeps from repeating.
                MessageSend = new int[] { 5, 14, 0, 0, 0, 0 }; //Yes
                SendMessage(MessageSend);
                Ending_EngageDestruction = true;
            }
        }
    }

    public void SendMessage(int[] MessageSend)
    {
        //Send Message
        game.List_LastAlienMessage.Clear();
        // The list is cleared before the new words are added, so GameManager holds only this reply
        // when newAlienMessage runs; the log below reads six entries.
        game.List_LastAlienMessage.AddRange(MessageSend);
        game.newAlienMessage();

        Debug.Log("Human Receive " + MessageSend[0] + "," + MessageSend[1] + "," + MessageSend[2] + "," + MessageSend[3] + "," + MessageSend[4] + "," + MessageSend[5]);
    }

    //To Receive Message
    public void HumanMessageReceipe(List<int> MessageReceive)
    {
        // Entry point for a human message: MessageReceive needs at least three entries and only
        // the first three are kept; HumanAskQuestion is cleared first so it reflects this message
        // alone.
        HumanAskQuestion = false;

        HumanMessage.Clear();
        HumanMessage.Add(MessageReceive[0]);
        HumanMessage.Add(MessageReceive[1]);
        HumanMessage.Add(MessageReceive[2]);

        Debug.Log("Alien Receive " + HumanMessage[0] + "," + HumanMessage[1] + "," + HumanMessage[2]);

        if (HumanMessage.Count < 3)
        {
            HumanMessage.Add(0);
        }
        if (HumanMessage.Count < 3)
        {
            HumanMessage.Add(0);
        }
        if (HumanMessage.Count < 3)
        {
            HumanMessage.Add(0);
        }

        // Restarts the silence countdown and the nudge steps, and schedules one reply for the next
        // Update.
        WaitResponses = 60;
        WaitStep = 0;
        nbMessageReceive++;
        needToResponse = true;

        // The message that first has two non-zero words both unlocks comprehension and is
        // classified below in the same call.
        if (!basic_comprehension && HumanMessage[0] != 0 && HumanMessage[1] != 0 )
        {
            basic_comprehension = true;
            Debug.Log("We understand you know");
        }
        //Check if it a response to a specific question
        if (WaitSpecificResponse && IDSpecificResponse == 1)
        {
            //1 = Are you an enemy, 0 = No // 3 = yes
            if (HumanMessage[0] == 5 && HumanMessage[2] == 0 && (HumanMessage[1] == 13 || HumanMessage[1] == 18 || HumanMessage[1] == 15 || HumanMessage[1] == 12 || HumanMessage[1] == 18 || HumanMessage[1] == 22 || HumanMessage[1] == 20 || HumanMessage[1] == 11))
            {
                // Pending question 1 accepts {5,x,0} with x from the listed ids; any other reply
                // leaves AnswerResponse false, so Update keeps sending its fallback.
                AnswerResponse = true;
            }
        }
        else if (WaitSpecificResponse && IDSpecificResponse == 2)
        {
            // Agreement patterns are tested first, so {18,3,x} counts as agreement even though the
            // refusal test also matches 18 or 3; any other message containing 3 or 18 counts as
            // refusal and marks the alien threatened.
            if ((HumanMessage[0] == 5 && HumanMessage[1] == 19 && HumanMessage[2] != 3) || (HumanMessage[0] == 6 && HumanMessage[1] == 19 && HumanMessage[2] != 3) || (HumanMessage[0] == 19 && HumanMessage[1] == 2 && HumanMessage[2] != 3) || (HumanMessage[0] == 18 && HumanMessage[1] == 3) || (HumanMessage[0] == 6 && HumanMessage[1] == 18 && HumanMessage[2] == 3))
            {
                AnswerResponse = true;
                HumanWouldBePacific = 2;
            }
            else if (HumanMessage[0] == 3 || HumanMessage[1] == 3 || HumanMessage[2] == 3 || (HumanMessage[0] == 18 || HumanMessage[1] == 18 || HumanMessage[2] == 18)  )
            {
                AnswerResponse = true;
                HumanWouldBePacific = -1;
                Threatened = true;
            }
        }
        else if (WaitSpecificResponse && IDSpecificResponse == 3)
        {
            // Because | binds tighter than &&, this means word 17 in any slot and 2 as the second
            // or third word; {17,2,0} sets Trade to 2.
            if (HumanMessage[0] == 17 | HumanMessage[1] == 17 | HumanMessage[2] == 17 && HumanMessage[1] == 2 | HumanMessage[2] == 2)
            {
                AnswerResponse = true;
                Trade = 2;
            }
            // Read as word 17 anywhere, word 6 anywhere or 5 first, and 3 as the second or third
            // word; {6,17,3} sets Trade to -1.
            if (HumanMessage[0] == 17 | HumanMessage[1] == 17 | HumanMessage[2] == 17 && HumanMessage[0] == 6 | HumanMessage[1] == 6 | HumanMessage[2] == 6 | HumanMessage[0] == 5 && HumanMessage[1] == 3 | HumanMessage[2] == 3)
            {
                AnswerResponse = true;
                Trade = -1;
            }
        }
        else if (WaitSpecificResponse && IDSpecificResponse == 4)
        {
            // Word 11 in any slot with 2 as the second or third word accepts, as in {11,2,0}; the
            // test below refuses on 3 there, as in {11,3,0}.
            if (HumanMessage[0] == 11 | HumanMessage[1] == 11 | HumanMessage[2] == 11 && HumanMessage[1] == 2 | HumanMessage[2] == 2)
            {
                AnswerResponse = true;
                Ambassady = 2;
            }
            if (HumanMessage[0] == 11 | HumanMessage[1] == 11 | HumanMessage[2] == 11 && HumanMessage[1] == 3 | HumanMessage[2] == 3)
            {
                AnswerResponse = true;
                Ambassady = -1;
            }
        }
        //Are you a question ?
        else if (HumanMessage[2] == 1 || (HumanMessage[2] == 0 && HumanMessage[1] == 1)) 
        {
            // Reached only when no question is pending, since the chain above is one if/else;
            // {4,1,0} counts, as does any message ending in 1.
            HumanAskQuestion = true;
        }
        //Insult to human
        else if ((HumanMessage[0] == 4 && HumanMessage[1] == 3) || (HumanMessage[0] == 4 && HumanMessage[1] == 25 && HumanMessage[2] == 3) || (HumanMessage[0]== 22 && HumanMessage[1] == 3) || ( HumanMessage[0] == 12 && HumanMessage[1] == 22 && HumanMessage[2] == 3 ) || (HumanMessage[0] == 4 && HumanMessage[1] == 16 && HumanMessage[2] == 3 ) || (HumanMessage[0] == 5 && HumanMessage[1] == 7 && HumanMessage[2] == 3) )
        {
            // Matches forms such as {4,3,x} and {22,3,x}; Update's insult branch answers it and
            // adds anger.
            Insult = true;
        }
        //Receive Respect
        else if ((HumanMessage[0] == 5 && HumanMessage[1] == 7 && HumanMessage[2] != 3) || (HumanMessage[0] == 6 && HumanMessage[1] == 7 && HumanMessage[2] != 3))
        {
            // Word 7 after a leading 5 or 6 is respect unless the third word is 3; {5,7,3} is
            // already taken as an insult above.
            Respect = true;
        }
        //Receive Compliment
        else if ((HumanMessage[0] == 4 && HumanMessage[1] == 2) || (HumanMessage[0] == 4 && HumanMessage[1] == 25 && HumanMessage[2] == 2) || (HumanMessage[0] == 6 && HumanMessage[1] == 2))
        {
            // Examples: {4,2,x}, {4,25,2} and {6,2,x} count as compliments.
            Compliment = true;
        }
        //Teach Human language
        if (AI == 1)
        {
            // Runs after the chain whatever it decided, and only for AI 1; the !newConcept guards
            // keep the first match, so a message with both 23 and 9 teaches 23.
            if (HumanMessage[0] == 23 | HumanMessage[1] == 23 | HumanMessage[2] == 23 && !newConcept)
            {
                newConcept = true;
                newConceptID = 23;
                HumanAskQuestion = false;
            }
            if (HumanMessage[0] == 24 | HumanMessage[1] == 24 | HumanMessage[2] == 24 && !newConcept)
            {
                newConcept = true;
                newConceptID = 24;
                HumanAskQuestion = false;
            }
            if (HumanMessage[0] == 9 | HumanMessage[1] == 9 | HumanMessage[2] == 9 && !newConcept)
            {
                newConcept = true;
                newConceptID = 9;
                HumanAskQuestion = false;
            }
        }

    }
}
