/*
 * A lazily created singleton that draws a framed message with a button caption in immediate-mode
 * GUI. showGUI draws directly, so it must be called inside an OnGUI pass on every frame the dialog
 * should appear. hideGUI only clears a flag and draws nothing. The font and frame texture are
 * loaded from Resources when the instance is first created.
 */
using UnityEngine;


public sealed class RahmenUndText {

    private static RahmenUndText instance = null;

    private string gtext;
    private string btext;
    bool guiBool = false;

    Font myfont = Resources.Load ("9DOLENZO", typeof(Font)) as Font;
    Texture2D rahmen = Resources.Load ("Sharky_Rahmen_1(60)", typeof(Texture2D)) as Texture2D;

    private RahmenUndText() { 

    }

    public static RahmenUndText Instance {
        get { 
            if (instance == null) {
                instance = new RahmenUndText();
            }
            return instance;
        }
    }

    public void showGUI(string text, string buttonText) {
        gtext = text;
        btext = buttonText;
        guiBool = true;

        if(guiBool){
            GUIStyle style = new GUIStyle();
            style.font = myfont;
            style.normal.textColor = Color.white;
            style.alignment = TextAnchor.MiddleCenter;

            // In portrait the font size is 3.5% of the display width, so a display 1080 wide gives
            // 38. In landscape the style default is kept unless the next check shrinks it.
            if (Screen.currentResolution.width < Screen.currentResolution.height) {
                style.fontSize = Mathf.RoundToInt(Screen.currentResolution.width * 0.035f);
            }

            float x = Screen.currentResolution.width;
            float y = Screen.currentResolution.height;

            float size = 0.8f;

            // When x * 0.8 * the texture's height-to-width ratio is greater than the display
            // height, the scale drops to 0.4 and the font size to height * 0.025.
            if (x * size *( (float)rahmen.height / rahmen.width) > Screen.currentResolution.height) {
                size = 0.4f;
                style.fontSize = Mathf.RoundToInt(Screen.currentResolution.height * 0.035f/ 1.4f);
            }

            float rahmenFaktor = (float)rahmen.height / rahmen.width;
            float breite = x * size * rahmenFaktor;
            float hoehe = x * size ;
            
            // Example: with x 1080, y 1920 and a texture 800 wide and 600 high, the ratio is 0.75,
            // breite is 648 and hoehe is 864. The text is inset a tenth of breite on each side and
            // fills 16/20 of hoehe, and the button label is two tenths wide, from 17/20 to 19/20
            // of hoehe.
            float guiX = x / 2 - breite / 2 + breite / 10;
            float guiBreite = breite / 10 * 8;
            float guiY = Screen.currentResolution.height / 2 - hoehe / 2 + hoehe / 20;
            float guiHoehe = 16 * (hoehe / 20);  //hoehe des textes

            float guiX2 = x / 2 - breite / 2 + 4 * (breite / 10);
            float guiBreite2 = breite / 10 * 2;
            float guiY2 = y / 2 - hoehe / 2 + 17 * (hoehe / 20);
            float guiHoehe2 = 2 * (hoehe / 20);

            Rect rect =  new Rect(x / 2 - breite / 2, y / 2 - hoehe / 2, breite, hoehe);
            GUI.DrawTexture(rect, rahmen, ScaleMode.ScaleToFit, true, 0);
            
            GUI.Label(new Rect(guiX, guiY, guiBreite, guiHoehe), gtext, style);
            GUI.Label(new Rect(guiX2, guiY2, guiBreite2, guiHoehe2), btext, style);
        }
    }

    public void hideGUI() {
        guiBool = false;
    }
}
