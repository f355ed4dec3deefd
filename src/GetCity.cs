/*
 * Shows the chosen city's name by polling PlayerPrefs "CITY" every half second and writing the
 * matching name into this object's Text component. Because it polls instead of reading once, the
 * label follows a choice made on the city buttons while this object is active. The numbers 1 to 46
 * are the 1-based values that City stores, so this switch and the button order under City's Base
 * must stay aligned.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetCity : MonoBehaviour
{
    public string Name;
    private int city;

    // Use this for initialization
    void Start()
    {
        // The first call runs at once, with no delay; after that it repeats every 0.5 seconds.
        InvokeRepeating("changeCity", 0f, 0.5f);
    }
    private void changeCity()
    {
        // The default 0 is used when no city is stored yet.
        city = PlayerPrefs.GetInt("CITY", 0);
        // The cases map 1-based values: button "00" saves 1 and shows the first name below, and
        // button "45" saves 46 and shows the last. A value of 0, or one above 46, matches no case
        // and leaves Name unchanged, empty unless set in the Inspector. Adding a city button needs
        // a new case with the next number here.
        switch (city)
        {
            case 1:
                Name = "上海市";
                break;
            case 2:
                Name = "北京市";
                break;
            case 3:
                Name = "杭州市";
                break;
            case 4:
                Name = "福州市";
                break;
            case 5:
                Name = "深圳市";
                break;

            case 6:
                Name = "济南市";
                break;
            case 7:
                Name = "宁波市";
                break;
            case 8:
                Name = "南京市";
                break;
            case 9:
                Name = "青岛市";
                break;
            case 10:
                Name = "苏州市";
                break;
            case 11:
                Name = "昆明市";
                break;
            case 12:
                Name = "西安市";
                break;
            case 13:
                Name = "广州市";
                break;
            case 14:
                Name = "厦门市";
                break;
            case 15:
                Name = "乌鲁木齐";
                break;
            case 16:
                Name = "成都市";
                break;
            case 17:
                Name = "石家庄市";
                break;
            case 18:
                Name = "重庆市";
                break;
            case 19:
                Name = "邯郸市";
                break;
            case 20:
                Name = "太原市";
                break;
            case 21:
                Name = "呼和浩特";
                break;
            case 22:
                Name = "沈阳市";
                break;
            case 23:
                Name = "大连市";
                break;
            case 24:
                Name = "长沙市";
                break;
            case 25:
                Name = "长春市";
                break;
            case 26:
                Name = "哈尔滨";
                break;
            case 27:
                Name = "合肥市";
                break;
            case 28:
                Name = "铜陵市";
                break;
            case 29:
                Name = "南昌市";
                break;
            case 30:
                Name = "宜春市";
                break;
            case 31:
                Name = "郑州市";
                break;
            case 32:
                Name = "泰安市";
                break;
            case 33:
                Name = "武汉市";
                break;
            case 34:
                Name = "宜昌市";
                break;
            case 35:
                Name = "西宁市";
                break;
            case 36:
                Name = "南宁市";
                break;
            case 37:
                Name = "海口市";
                break;
            case 38:
                Name = "广元市";
                break;
            case 39:
                Name = "德阳市";
                break;
            case 40:
                Name = "贵阳市";
                break;
            case 41:
                Name = "拉萨市";
                break;
            case 42:
                Name = "日喀则";
                break;
            case 43:
                Name = "咸阳市";
                break;
            case 44:
                Name = "兰州市";
                break;
            case 45:
                Name = "银川市";
                break;
            case 46:
                Name = "芜湖市";
                break;
        }
        // The object must carry a Text component, because it is fetched again on every tick.
        transform.GetComponent<Text>().text = Name;
    }
}
