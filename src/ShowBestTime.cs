/*
 * Shows one digit of the best time as an image. Each object carrying this script is tagged with
 * its place, and Update reads MaxTime every frame as whole hundredths of a second. The tag picks
 * which Check method extracts that digit, and ShowTexture swaps in the matching number sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowBestTime : MonoBehaviour {

    public int bestPoint;

    /// <summary>
    /// Digit currently displayed; together with s it lets ShowTexture skip rebuilding an unchanged
    /// sprite.
    /// </summary>
    int num;

    public Texture2D[] number;

    Sprite s;

    /// <summary>
    /// Each instance fills only the field for its own tag; the others keep their inspector or
    /// default values.
    /// </summary>
    public int unit;
    public int decade;
    public int hundreds;
    public int kilo;
    public int myriabit;

    void ShowPointTexuture()
    {
        // Only the five place tags are handled; an object with any other tag keeps its current
        // image.
        switch (tag)
        {
            case Tag.unit:
                CheckUnit();
                break;
            case Tag.decade:
                CheckDecade();
                break;
            case Tag.hundreds:
                CheckHundreds();
                break;
            case Tag.kilo:
                CheckKilo();
                break;
            case Tag.myriabit:
                CheckMyriabit();
                break;
        }
    }

    void CheckUnit()
    {
        // At zero no digit is drawn, so with no stored record the image stays as set in the scene.
        if (bestPoint > 0)
        {
            unit = bestPoint % 10;
            ShowTexture(unit);
        }
    }
    void CheckDecade()
    {
        if (bestPoint >= 10)
        {
            // Integer division drops the ones digit anyway, so this gives the tens digit whether
            // unit holds 0 or the real ones digit: 1234 % 100 = 34, and 34 / 10 and 30 / 10 both
            // give 3.
            decade = (bestPoint % 100 - unit) / 10;
            ShowTexture(decade);
        }
    }
    void CheckHundreds()
    {
        if (bestPoint >= 100)
        {
            hundreds = (bestPoint % 1000 - decade * 10 - unit) / 100;
            ShowTexture(hundreds);
        }
    }
    void CheckKilo()
    {
        if (bestPoint >= 1000)
        {
            kilo = (bestPoint % 10000 - hundreds * 100 - decade * 10 - unit) / 1000;
            ShowTexture(kilo);
        }
    }
    void CheckMyriabit()
    {
        if (bestPoint >= 10000)
        {
            // Places above the fifth are cut off by % 100000, so 123456 shows 2 here.
            myriabit = (bestPoint % 100000 - kilo * 1000 - hundreds * 100 - decade * 10 - unit) / 10000;
            ShowTexture(myriabit);
        }
    }

    void ShowTexture(int num)
    {
        // number needs 11 textures, 0..9 plus index 10 for any value outside that range.
        //a new sprite only when the digit changes
        if (s != null && this.num == num) return;
        this.num = num;
        switch (num)
        {
            case 0:
            s = Sprite.Create(number[0], new Rect(0, 0, number[0].width, number[0].height), Vector2.zero);

            GetComponent<Image>().sprite = s;
                break;

            case 1:
                s = Sprite.Create(number[1], new Rect(0, 0, number[1].width, number[1].height), Vector2.zero);

                GetComponent<Image>().sprite = s;
                break;

            case 2:
                s = Sprite.Create(number[2], new Rect(0, 0, number[2].width, number[2].height), Vector2.zero);

                GetComponent<Image>().sprite = s;
                break;

            case 3:
                s = Sprite.Create(number[3], new Rect(0, 0, number[3].width, number[3].height), Vector2.zero);

                GetComponent<Image>().sprite = s;
                break;

            case 4:
                s = Sprite.Create(number[4], new Rect(0, 0, number[4].width, number[4].height), Vector2.zero);

                GetComponent<Image>().sprite = s;
                break;

            case 5:
                s = Sprite.Create(number[5], new Rect(0, 0, number[5].width, number[5].height), Vector2.zero);

                GetComponent<Image>().sprite = s;
                break;

            case 6:
                s = Sprite.Create(number[6], new Rect(0, 0, number[6].width, number[6].height), Vector2.zero);

                GetComponent<Image>().sprite = s;
                break;

            case 7:
                s = Sprite.Create(number[7], new Rect(0, 0, number[7].width, number[7].height), Vector2.zero);

                GetComponent<Image>().sprite = s;
                break;

            case 8:
                s = Sprite.Create(number[8], new Rect(0, 0, number[8].width, number[8].height), Vector2.zero);

                GetComponent<Image>().sprite = s;
                break;

            case 9:
                s = Sprite.Create(number[9], new Rect(0, 0, number[9].width, number[9].height), Vector2.zero);

                GetComponent<Image>().sprite = s;
                break;

            default:
                s = Sprite.Create(number[10], new Rect(0, 0, number[10].width, number[10].height), Vector2.zero);

                GetComponent<Image>().sprite = s;
                break;
        }
    }

    /// <summary>
    /// Adding 0.5 before the int cast rounds to the nearest hundredth: a MaxTime of 12.347 gives
    /// 1234.7 + 0.5, cast to 1235, shown as digits 1, 2, 3, 5.
    /// </summary>
    void Update()
    {
        //change float to int, rounded as the timer shows it
        bestPoint = (int)(PlayerPrefs.GetFloat("MaxTime") * 100 + 0.5f);
        ShowPointTexuture();
    }
}
