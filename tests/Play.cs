using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using BlockVengeanceAlpha;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// An SDL virtual game controller, which MonoGame sees as a real pad. It must be made from
    /// inside the running game loop.
    /// </summary>
    public class Pad
    {
        public const int A = 0, B = 1, X = 2, Y = 3, BACK = 4, START = 6, UP = 11, DOWN = 12;
        public const int LEFTX = 0, LEFTY = 1, LEFTTRIGGER = 4, RIGHTTRIGGER = 5;

        const string SDL = "libSDL2-2.0.so.0";

        [StructLayout(LayoutKind.Sequential)]
        struct Desc
        {
            public ushort version, type, naxes, nbuttons, nhats, vendor, product, padding;
            public uint buttonMask, axisMask;
            public IntPtr name, userdata, update, setPlayerIndex, rumble, rumbleTriggers, setLed, sendEffect;
        }

        [DllImport(SDL)] static extern int SDL_JoystickAttachVirtualEx(ref Desc desc);
        [DllImport(SDL)] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport(SDL)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(SDL)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        readonly IntPtr joystick;

        public Pad()
        {
            Desc desc = new Desc { version = 1, type = 1, naxes = 6, nbuttons = 15, vendor = 0x1234, product = 0x5678,
                buttonMask = (1 << 15) - 1, axisMask = (1 << 6) - 1, name = Marshal.StringToHGlobalAnsi("virtual pad") };
            joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtualEx(ref desc));
        }

        public void hold(int button, bool down)
        {
            SDL_JoystickSetVirtualButton(joystick, button, (byte)(down ? 1 : 0));
        }

        /// <summary>
        /// Sets a stick axis from -1 to 1 or a trigger from 0 to 1. SDL's Y grows downwards, so 1
        /// on LEFTY pushes the stick up, and a trigger's whole range is -32768 to 32767.
        /// </summary>
        public void axis(int axis, float value)
        {
            float raw = axis >= LEFTTRIGGER ? value * 65535 - 32768 : (axis == LEFTY ? -value : value) * 32767;
            SDL_JoystickSetVirtualAxis(joystick, axis, (short)raw);
        }

        /// <summary>
        /// Holds the button for two frames and lets it go for two.
        /// </summary>
        public IEnumerable tap(int button)
        {
            hold(button, true);
            yield return 2;
            hold(button, false);
            yield return 2;
        }
    }

    /// <summary>
    /// Runs a Game1 as Program.Main does, with a script that steps once a frame after the game has
    /// updated and drawn. A script yields a number of frames to wait, a condition to wait for, or
    /// another script to run first; when it ends the game exits.
    /// </summary>
    public class Play : DrawableGameComponent
    {
        public readonly Game1 game;
        public readonly List<Pad> pads = new List<Pad>();
        readonly Stack<IEnumerator> scripts = new Stack<IEnumerator>();
        Func<bool> until;
        int frame;

        Play(Game1 game, Func<Play, IEnumerable> script)
            : base(game)
        {
            this.game = game;
            scripts.Push(script(this).GetEnumerator());
        }

        /// <summary>
        /// Fails unless the script runs to its end, or, where exits is set, the game ends first.
        /// </summary>
        public static void run(Func<Play, IEnumerable> script, bool trial = true, bool exits = false)
        {
            Guide.IsTrialMode = trial;
            try
            {
                using (Game1 game = new Game1())
                {
                    Play play = new Play(game, script);
                    game.IsFixedTimeStep = false;
                    ((GraphicsDeviceManager)field(game, "graphics").GetValue(game)).SynchronizeWithVerticalRetrace = false;
                    game.Components.Add(play);
                    game.Run();
                    Assert.True((play.scripts.Count > 0) == exits, exits ? "the game kept running" : "the game ended early");
                }
            }
            finally
            {
                // MonoGame deletes a disposed GL context at the next device's first frame, after
                // SDL has closed its display; drop it so the next game can start.
                ((IList)typeof(GraphicsDevice).GetField("_disposeContexts", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
                Guide.IsTrialMode = true;
                Gamer.SignedInGamers[PlayerIndex.One] = null;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            Assert.True(++frame < 10000, "ran 10000 frames");
            if (until != null)
            {
                if (!until())
                {
                    return;
                }
                until = null;
            }
            while (until == null && scripts.Count > 0)
            {
                if (!scripts.Peek().MoveNext())
                {
                    scripts.Pop();
                    continue;
                }
                object step = scripts.Peek().Current;
                if (step is int frames)
                {
                    int left = frames;
                    until = () => --left <= 0;
                }
                else if (step is Func<bool> condition)
                {
                    until = condition;
                }
                else
                {
                    scripts.Push(((IEnumerable)step).GetEnumerator());
                }
            }
            if (scripts.Count == 0)
            {
                Game.Exit();
            }
        }

        /// <summary>
        /// Attaches a new virtual pad and waits until the game sees it.
        /// </summary>
        public IEnumerable attach()
        {
            pads.Add(new Pad());
            PlayerIndex index = (PlayerIndex)(pads.Count - 1);
            yield return (Func<bool>)(() => Microsoft.Xna.Framework.Input.GamePad.GetState(index).IsConnected);
        }

        /// <summary>
        /// From the start to the main menu with the first pad: Start on the marquee, Start on the
        /// title.
        /// </summary>
        public IEnumerable toMenu()
        {
            yield return attach();
            yield return reach(8);
            yield return 30;
            yield return pads[0].tap(Pad.START);
            yield return reach(7);
            yield return pads[0].tap(Pad.START);
            Assert.Equal(10, section);
        }

        /// <summary>
        /// From the main menu's first option through the pre-level screen into play.
        /// </summary>
        public IEnumerable toPlay()
        {
            yield return pads[0].tap(Pad.A);
            Assert.Equal(11, section);
            yield return pads[0].tap(Pad.A);
            Assert.Equal(1, section);
        }

        public T get<T>(string name)
        {
            return (T)field(game, name).GetValue(game);
        }

        public void set(string name, object value)
        {
            field(game, name).SetValue(game, value);
        }

        public static FieldInfo field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// The colour the frame just drawn has at (x, y).
        /// </summary>
        public Color pixel(int x, int y)
        {
            Color[] data = new Color[1];
            game.GraphicsDevice.GetBackBufferData(new Rectangle(x, y, 1, 1), data, 0, 1);
            return data[0];
        }

        public int section
        {
            get { return get<GameState>("gameState").gameSection; }
        }

        /// <summary>
        /// Waits until the game is in the given section.
        /// </summary>
        public Func<bool> reach(int gameSection)
        {
            return () => section == gameSection;
        }
    }
}
