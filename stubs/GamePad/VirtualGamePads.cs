// Stand-in for the Xbox 360 pads the game is played on: these machines have no pad and no
// /dev/uinput. Loaded as a .NET startup hook (DOTNET_STARTUP_HOOKS), it waits until MonoGame has
// started SDL's game-controller subsystem, attaches four SDL virtual game controllers to the SDL
// that MonoGame already loaded, and sets them from lines read on standard input:
//     <pad 1-4> <SDL control name> <value>      e.g.  1 start 1   1 rightx 1   2 righttrigger 0.5
// Sticks and triggers take -1 to 1 (SDL's Y axes point down), buttons 0 or 1. MonoGame sees them
// as real controllers, so the game reads them through GamePad.GetState. Tests call the same class.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GamePadStandIn
{
    public static class VirtualGamePads
    {
        const uint SDL_INIT_GAMECONTROLLER = 0x2000;
        const int SDL_JOYSTICK_TYPE_GAMECONTROLLER = 1;
        const int RTLD_NOW = 2, RTLD_NOLOAD = 4;

        // SDL's own order and names: SDL_GameControllerAxis and SDL_GameControllerButton.
        static readonly string[] axes = { "leftx", "lefty", "rightx", "righty", "lefttrigger", "righttrigger" };
        static readonly string[] buttons = { "a", "b", "x", "y", "back", "guide", "start", "leftstick", "rightstick",
                                             "leftshoulder", "rightshoulder", "dpup", "dpdown", "dpleft", "dpright" };

        delegate uint WasInit(uint flags);
        delegate int AttachVirtual(int type, int naxes, int nbuttons, int nhats);
        delegate IntPtr JoystickOpen(int deviceIndex);
        delegate int SetVirtualAxis(IntPtr joystick, int axis, short value);
        delegate int SetVirtualButton(IntPtr joystick, int button, byte value);
        delegate IntPtr GetError();

        [DllImport("libc", EntryPoint = "dlopen")]
        static extern IntPtr dlopen(string fileName, int flags);

        static IntPtr sdl;
        static readonly IntPtr[] pads = new IntPtr[4];
        static readonly object padLock = new object();

        /// <summary>
        /// The SDL that MonoGame loaded, or zero while it has loaded none; never loads one itself.
        /// </summary>
        static IntPtr LoadedSdl()
        {
            if (sdl == IntPtr.Zero)
            {
                sdl = dlopen("libSDL2-2.0.so.0", RTLD_NOW | RTLD_NOLOAD);
            }
            return sdl;
        }

        static T Sdl<T>(string name)
        {
            return Marshal.GetDelegateForFunctionPointer<T>(NativeLibrary.GetExport(sdl, name));
        }

        public static bool SdlControllersStarted
        {
            get { return LoadedSdl() != IntPtr.Zero && (Sdl<WasInit>("SDL_WasInit")(SDL_INIT_GAMECONTROLLER) & SDL_INIT_GAMECONTROLLER) != 0; }
        }

        /// <summary>
        /// Attaches and opens four virtual controllers, pads 1 to 4 in that order. Call it once SDL's
        /// game-controller subsystem is up; again after SDL has been shut down and started anew.
        /// </summary>
        public static void Attach()
        {
            if (!SdlControllersStarted)
            {
                throw new InvalidOperationException("SDL's game-controller subsystem is not running.");
            }
            lock (padLock)
            {
                for (int i = 0; i < pads.Length; i++)
                {
                    int device = Sdl<AttachVirtual>("SDL_JoystickAttachVirtual")(SDL_JOYSTICK_TYPE_GAMECONTROLLER, axes.Length, buttons.Length, 0);
                    pads[i] = device < 0 ? IntPtr.Zero : Sdl<JoystickOpen>("SDL_JoystickOpen")(device);
                    if (pads[i] == IntPtr.Zero)
                    {
                        throw new InvalidOperationException("SDL: " + Marshal.PtrToStringUTF8(Sdl<GetError>("SDL_GetError")()));
                    }
                }
            }
        }

        /// <summary>
        /// Sets one control of pad 1 to 4 by SDL's name for it.
        /// </summary>
        public static void Set(int pad, string control, float value)
        {
            if (pad < 1 || pad > pads.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(pad), "pads are 1 to " + pads.Length);
            }
            int axis = Array.IndexOf(axes, control);
            int button = Array.IndexOf(buttons, control);
            lock (padLock)
            {
                IntPtr joystick = pads[pad - 1];
                if (joystick == IntPtr.Zero)
                {
                    throw new InvalidOperationException("the pads are not attached yet");
                }
                if (axis >= 0)
                {
                    // A trigger's SDL axis runs from its minimum at rest to its maximum fully pulled.
                    float raw = axis >= 4 ? -32768f + Math.Clamp(value, 0f, 1f) * 65535f : Math.Clamp(value, -1f, 1f) * 32767f;
                    Sdl<SetVirtualAxis>("SDL_JoystickSetVirtualAxis")(joystick, axis, (short)Math.Round(raw));
                }
                else if (button >= 0)
                {
                    Sdl<SetVirtualButton>("SDL_JoystickSetVirtualButton")(joystick, button, (byte)(value >= 0.5f ? 1 : 0));
                }
                else
                {
                    throw new ArgumentException("unknown control '" + control + "'", nameof(control));
                }
            }
        }

        /// <summary>
        /// One line of the stand-in's input, "pad control value"; blank lines are passed over.
        /// </summary>
        public static void Apply(string line)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return;
            }
            if (words.Length != 3)
            {
                throw new FormatException("expected 'pad control value', got '" + line + "'");
            }
            Set(int.Parse(words[0]), words[1], float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The startup hook's work: wait for the game's SDL, attach the pads, then follow stdin.
        /// </summary>
        internal static void FollowStandardInput()
        {
            while (!SdlControllersStarted)
            {
                Thread.Sleep(50);
            }
            Attach();
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                try
                {
                    Apply(line);
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException)
                {
                    Console.Error.WriteLine("gamepad stand-in: " + e.Message);
                }
            }
        }
    }
}

/// <summary>
/// Found by name by the .NET host when DOTNET_STARTUP_HOOKS names this assembly.
/// </summary>
internal class StartupHook
{
    public static void Initialize()
    {
        new Thread(GamePadStandIn.VirtualGamePads.FollowStandardInput) { IsBackground = true, Name = "gamepad stand-in" }.Start();
    }
}
