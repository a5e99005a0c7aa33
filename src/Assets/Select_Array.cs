/*
 * Drives a five-thumbnail picker over game.ListIdea. Each frame the slider value, truncated to an
 * int, becomes Selecteur, and the five images show ideas Selecteur to Selecteur+4 with their known
 * or unknown sprite. GameManager reads Selecteur to resolve which idea a click refers to.
 */
using UnityEngine;
using UnityEngine.UI;

public class Select_Array : MonoBehaviour
{
    public int CursorImage;
    public int Selecteur;
    public GameManager game;

    public Slider SliderSelecteur;
    public Image ImageSlider1;
    public Image ImageSlider2;
    public Image ImageSlider3;
    public Image ImageSlider4;
    public Image ImageSlider5;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The cast truncates, so a slider value of 3.7 selects 3. Four more ideas must follow, so
        // with 27 ideas the slider maximum is at most 22.
        Selecteur = (int)SliderSelecteur.value;

        if (game.ListIdea[Selecteur].isknow)
        {
            ImageSlider1.sprite = game.ListIdea[Selecteur].IdSpriteKnow;
        }
        else
        {
            ImageSlider1.sprite = game.ListIdea[Selecteur].IdSpriteUnknow;
        }
        if (game.ListIdea[Selecteur+1].isknow)
        {
            ImageSlider2.sprite = game.ListIdea[Selecteur+1].IdSpriteKnow;
        }
        else
        {
            ImageSlider2.sprite = game.ListIdea[Selecteur+1].IdSpriteUnknow;
        }

        if (game.ListIdea[Selecteur+2].isknow)
        {
            ImageSlider3.sprite = game.ListIdea[Selecteur+2].IdSpriteKnow;
        }
        else
        {
            ImageSlider3.sprite = game.ListIdea[Selecteur+2].IdSpriteUnknow;
        }

        if (game.ListIdea[Selecteur + 3].isknow)
        {
            ImageSlider4.sprite = game.ListIdea[Selecteur + 3].IdSpriteKnow;
        }
        else
        {
            ImageSlider4.sprite = game.ListIdea[Selecteur + 3].IdSpriteUnknow;
        }

        if (game.ListIdea[Selecteur+4].isknow)
        {
            ImageSlider5.sprite = game.ListIdea[Selecteur+4].IdSpriteKnow;
        }
        else
        {
            ImageSlider5.sprite = game.ListIdea[Selecteur+4].IdSpriteUnknow;
        }
    }
}
