/*
 * Runs a Small Basic division quiz that keeps a score for each player in a file named after them.
 * _Main sets up the window, sound paths and counters, asks for a name, then calls score_oku to
 * load or create that player's file before the endless question loop starts. Each answer triggers
 * one of two animations, a score change saved by score_yaz, and a redraw by ekranbasla that wipes
 * the animation trail. All state lives in the static Primitive fields, so score_oku must run only
 * after ad has been read.
 */
using Microsoft.SmallBasic.Library;
using Microsoft.SmallBasic.Library.Internal;

internal sealed class _SmallBasicProgram
{
    private static Primitive arkaplan;

    private static Primitive kahraman;

    private static Primitive hedef;

    private static Primitive anasarki;

    private static Primitive dogru;

    private static Primitive kazandimsesi;

    private static Primitive leveltamamlama;

    private static Primitive yanlis;

    private static Primitive hedefsesi;

    private static Primitive resim;

    private static Primitive puan;

    private static Primitive soru;

    private static Primitive ad;

    private static Primitive x;

    private static Primitive y;

    private static Primitive cevap;

    private static Primitive resim2x;

    private static Primitive oku;

    internal static void _Main()
    {
        SmallBasicApplication.BeginProgram();
        GraphicsWindow.Width = 667;
        GraphicsWindow.Height = 500;
        GraphicsWindow.CanResize = "no";
        arkaplan = Program.Directory + "\\grafikler\\arkaplan.png";
        kahraman = Program.Directory + "\\grafikler\\kahraman.png";
        hedef = Program.Directory + "\\grafikler\\hedef.png";
        anasarki = Program.Directory + "\\muzikler\\muzik.mp3";
        dogru = Program.Directory + "\\muzikler\\dogru.wma";
        kazandimsesi = Program.Directory + "\\muzikler\\kazandim.mp3";
        leveltamamlama = Program.Directory + "\\muzikler\\yenisoru.mp3";
        yanlis = Program.Directory + "\\muzikler\\yanlis.wma";
        hedefsesi = Program.Directory + "\\muzikler\\kaybettim.mp3";
        resim = 0;
        puan = 0;
        soru = 0;
        ekranbasla();
        Sound.Play(anasarki);
        TextWindow.ForegroundColor = "blue";
        TextWindow.WriteLine("Adınız nedir?");
        ad = TextWindow.Read();
        // Loading the score only after ad is read is what selects the right file; if no file line
        // exists, a new file is created with the starting score of 0.
        score_oku();
        // Redrawing here replaces the 0 drawn at start-up with the loaded score.
        ekranbasla();
        while (true)
        {
            // GetRandomNumber(5) gives 1 to 5, so x and y each fall in 5..9.
            x = 4 + Math.GetRandomNumber(5);
            y = 4 + Math.GetRandomNumber(5);
            soru = soru + 1;
            // soru only grows, so this restart of the music happens once, on the fifth question.
            if (Primitive.ConvertToBoolean(soru == (Primitive)5))
            {
                Sound.Stop(anasarki);
                Sound.Play(anasarki);
            }
            TextWindow.ForegroundColor = "yellow";
            TextWindow.WriteLine(" Aşağıdaki işlemin cevabını giriniz.");
            TextWindow.Write("Puanınız =");
            TextWindow.WriteLine(puan);
            TextWindow.ForegroundColor = "blue";
            // x and y are not changed inside this loop, so a wrong answer repeats the same
            // question until it is answered correctly.
            while (true)
            {
                // The dividend is built as a product so the quotient is whole; for x=6 and y=7
                // this shows 42/7= and expects 6.
                TextWindow.Write(x * y);
                TextWindow.Write("/");
                TextWindow.Write(y);
                TextWindow.Write("=");
                cevap = TextWindow.ReadNumber();
                if (Primitive.ConvertToBoolean(cevap == x))
                {
                    TextWindow.ForegroundColor = "green";
                    TextWindow.WriteLine("Aferin");
                    resim = kahraman;
                    sagavurus();
                    Sound.Pause(anasarki);
                    Sound.PlayAndWait(dogru);
                    Sound.Play(anasarki);
                    puan = puan + 1;
                    score_yaz();
                    ekranbasla();
                    break;
                }
                TextWindow.ForegroundColor = "red";
                TextWindow.WriteLine("Yanlış cevap tekrar dene");
                TextWindow.ForegroundColor = "white";
                resim = hedef;
                solavurus();
                Sound.Stop(anasarki);
                Sound.PlayAndWait(yanlis);
                Sound.Play(anasarki);
                // A wrong answer costs three points and a right one earns one, so the score can
                // drop below zero.
                puan = puan - 3;
                score_yaz();
                ekranbasla();
            }
        }
    }

    /// <summary>
    /// Drawing the background over the whole window also erases the trail that the animations leave
    /// behind.
    /// </summary>
    internal static void ekranbasla()
    {
        GraphicsWindow.DrawImage(arkaplan, 0, 0);
        GraphicsWindow.DrawImage(kahraman, 0, 359 - 123);
        GraphicsWindow.DrawImage(hedef, 667 - 240, 359 - 179);
        GraphicsWindow.BrushColor = "white";
        GraphicsWindow.FontSize = 30;
        // The score is drawn as text at (580, 50) in size-30 white.
        GraphicsWindow.DrawText((Primitive)580, (Primitive)50, puan);
    }

    /// <summary>
    /// Draws resim at every x from 0 to 427 and back, with no clearing, along a sine arc: y is 236
    /// at both ends and 236 − 200 = 36 at x ≈ 213.5.
    /// </summary>
    internal static void sagavurus()
    {
        resim2x = 0;
        while (Primitive.ConvertToBoolean(resim2x <= (Primitive)(667 - 240)))
        {
            GraphicsWindow.DrawImage(resim, resim2x, 359 - 123 - Math.Sin(Math.Pi * resim2x / 427) * 200);
            resim2x = resim2x + 1;
        }
        resim2x = 667 - 240;
        while (Primitive.ConvertToBoolean(resim2x >= (Primitive)0))
        {
            GraphicsWindow.DrawImage(resim, resim2x, 359 - 123 - Math.Sin(Math.Pi * resim2x / 427) * 200);
            resim2x = resim2x - 1;
        }
    }

    /// <summary>
    /// Slides resim at the target's height, y = 180, from x = 427 to 0 and back to 427, redrawing
    /// it at each pixel.
    /// </summary>
    internal static void solavurus()
    {
        resim2x = 667 - 240;
        while (Primitive.ConvertToBoolean(resim2x >= (Primitive)0))
        {
            GraphicsWindow.DrawImage(resim, resim2x, 359 - 179);
            resim2x = resim2x - 1;
        }
        resim2x = 0;
        while (Primitive.ConvertToBoolean(resim2x <= (Primitive)(667 - 240)))
        {
            GraphicsWindow.DrawImage(resim, resim2x, 359 - 179);
            resim2x = resim2x + 1;
        }
    }

    internal static void score_yaz()
    {
        File.WriteLine(Program.Directory + "\\puanlar\\" + ad + ".dat", 2, puan);
    }

    internal static void score_oku()
    {
        oku = File.ReadLine(Program.Directory + "\\puanlar\\" + ad + ".dat", 1);
        if (Primitive.ConvertToBoolean(oku != (Primitive)""))
        {
            puan = File.ReadLine(Program.Directory + "\\puanlar\\" + ad + ".dat", 2);
        }
        else
        {
            File.WriteLine(Program.Directory + "\\puanlar\\" + ad + ".dat", 1, ad);
            File.WriteLine(Program.Directory + "\\puanlar\\" + ad + ".dat", 2, puan);
        }
    }
}
