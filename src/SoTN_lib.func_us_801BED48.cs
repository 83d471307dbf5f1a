/*
 * Register-level routines that work on fixed-size entity records in emulated memory, passing
 * arguments in A0-A2 and results in V0 through a shared CpuContext. Update_lib_Impl and
 * UpdateStageEntities_lib walk the record table in 188-byte steps. After checks on flags, timers
 * and screen bounds, they call each record's routine address through Dispatcher.Call with the
 * record in A0. EntityChair_lib, func_us_801B81E8_lib and func_us_801BED48 take a record in A0 and
 * branch on the step halfword at its offset 44. Routines that keep values in S registers across
 * calls save those registers and RA in a frame below SP and reload them before their normal
 * return.
 */
namespace Recompiled;

using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_lib {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BED48(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Opens a 24-byte frame and saves S0 and RA there, because S0 holds the entity address
        // across the calls below and each call overwrites RA; both are reloaded just before
        // returning.
        c.SP = c.SP - 24U;
        mem.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        // A0 is built from two constants as the format address for FntPrint, which runs on every
        // call before any step logic.
        c.A0 = 2149253120U;
        c.A0 = c.A0 - 9868U;
        mem.WriteU32(c.SP + 20U, c.RA);
        c.RA = 2149313896U;
        SoTN_main.FntPrint(c, m);
        // The step at offset 44 being zero means the entity has not been set up, so the block
        // initializes it from a descriptor address and fills a few fields.
        c.V0 = mem.ReadU16(c.S0 + 44U);
        if(c.V0 == 0U) {
            c.A0 = 2149056512U;
            c.A0 = c.A0 + 2444U;
            c.RA = 2149313928U;
            InitializeEntity_lib(c, m);
            c.V0 = 28U;
            mem.WriteU8(c.S0 + 70U, (byte)c.V0);
            c.V0 = 4U;
            mem.WriteU8(c.S0 + 71U, (byte)c.V0);
            // The halfword at offset 16 gets the low 16 bits of this value, 65516, which reads as
            // -20 when treated as signed.
            c.V0 = 4294967276U;
            mem.WriteU16(c.S0 + 16U, (ushort)c.V0);
            mem.WriteU16(c.S0 + 60U, (ushort)0);
        }
        // Bit 1 (value 2) of a global word decides removal: when set, the entity is destroyed in
        // this same call, even right after initialization.
        c.V0 = 2149056512U;
        c.V0 = mem.ReadU32(c.V0 + 6860U);
        c.V0 = c.V0 & 2U;
        if(c.V0 != 0U) {
            c.A0 = c.S0;
            c.RA = 2149313988U;
            DestroyEntity_lib(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801BEDD8_lib(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // V0 is 1 only when a global halfword equals 4096 and the entity halfwords at offsets 6
        // and 2 each lie within 4 of a global halfword; every other path leaves 0.
        c.V1 = 2148073472U;
        c.V1 = mem.ReadU16(c.V1 + 29840U);
        c.V0 = 4096U;
        if(c.V1 != c.V0) {
            c.V0 = 0U;
            return;
        }
        c.V0 = 0U;
        c.V0 = mem.ReadU16(c.A0 + 6U);
        c.V1 = 2147942400U;
        c.V1 = mem.ReadU16(c.V1 + 13278U);
        c.A0 = mem.ReadU16(c.A0 + 2U);
        // Adding 4 and masking to 16 bits maps a difference of -4..4 onto 0..8, so one unsigned
        // compare against 9 tests both bounds; e.g. 100 vs 97 gives 7 (in range), while 92 vs 97
        // gives -1, which wraps to 65535 and fails.
        c.V0 = c.V0 - c.V1;
        c.V0 = c.V0 + 4U;
        c.V0 = c.V0 & 65535U;
        c.V1 = 2147942400U;
        c.V1 = mem.ReadU16(c.V1 + 13274U);
        c.V0 = (uint)(c.V0 < 9U ? 1 : 0);
        if(c.V0 != 0U) {
            // A0 becomes the offset-2 value minus the second global; the subtraction sits in both
            // branches, but only this path uses it.
            c.A0 = c.A0 - c.V1;
        } else {
            c.A0 = c.A0 - c.V1;
            c.V0 = 0U;
            return;
        }
        // Same ±4 window test for the second pair; its 0 or 1 is the method's result.
        c.V0 = c.A0 + 4U;
        c.V0 = c.V0 & 65535U;
        c.V0 = (uint)(c.V0 < 9U ? 1 : 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityChair_lib(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24U;
        mem.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20U, c.RA);
        // Steps 5 and above skip all step logic and go straight to the shared tail.
        c.V1 = mem.ReadU16(c.S0 + 44U);
        c.V0 = (uint)(c.V1 < 5U ? 1 : 0);
        if(c.V0 == 0U) {
            c.V0 = c.V1 << 2;
            goto l_159;
        }
        c.V0 = c.V1 << 2;
        // For steps 0-4 the handler address comes from a word table in emulated memory indexed by
        // step*4. The switch maps the five expected targets to local labels, and any other value
        // is run through Dispatcher.Call, returning right after it.
        c.At = 2149253120U;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 9808U);
        switch(c.V0) {
            case 2149314164U: goto l_16;
            case 2149314188U: goto l_28;
            case 2149314248U: goto l_44;
            case 2149314348U: goto l_64;
            case 2149314408U: goto l_80;
            default:
                Dispatcher.Call(c, m, c.V0);
                return;
        }
        l_16:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 2132U;
        c.RA = 2149314180U;
        InitializeEntity_lib(c, m);
        c.A0 = 0U;
        goto l_163;
        l_28:
        c.A0 = c.S0;
        c.RA = 2149314196U;
        func_us_801BEDD8_lib(c, m);
        if(c.V0 == 0U) {
            c.V0 = 10U;
            goto l_159;
        }
        c.V0 = 10U;
        // Once the check passes, three global words receive 10, 4096 and the entity's offset-48
        // halfword, and the step advances by one.
        c.At = 2147942400U;
        mem.WriteU32(c.At + 12028U, c.V0);
        c.V0 = 4096U;
        c.At = 2147942400U;
        mem.WriteU32(c.At + 12020U, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 48U);
        c.At = 2147942400U;
        mem.WriteU32(c.At + 12084U, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 44U);
        c.V0 = c.V0 + 1U;
        goto l_157;
        l_44:
        c.V0 = mem.ReadU16(c.S0 + 48U);
        c.A1 = 2147942400U;
        c.A1 = c.A1 + 13274U;
        c.At = 2147942400U;
        mem.WriteU32(c.At + 12084U, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 2U);
        c.A0 = mem.ReadU16(c.A1);
        c.V0 = c.V0 - c.A0;
        // Shifting left 16 and then arithmetically right 16 keeps the difference as a signed
        // 16-bit value, so a value just below the global reads as negative rather than as a large
        // positive number.
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        // A positive difference raises the global by one and a negative one lowers it. E.g. 100
        // against 97 gives 98, 99, 100 over three calls; on the fourth the difference is 0 and the
        // step advances.
        if((int)c.V1 <= 0) {
            c.V0 = c.A0 + 1U;
        } else {
            c.V0 = c.A0 + 1U;
            mem.WriteU16(c.A1, (ushort)c.V0);
        }
        if((int)c.V1 < 0) {
            c.V0 = mem.ReadU16(c.A1);
            c.V0 = c.V0 - 1U;
            mem.WriteU16(c.A1, (ushort)c.V0);
        }
        // While the two still differ, the step is left unchanged.
        if(c.V1 != 0U) {
            c.A0 = 0U;
            goto l_163;
        }
        c.A0 = 0U;
        c.V0 = mem.ReadU16(c.S0 + 44U);
        c.V0 = c.V0 + 1U;
        goto l_157;
        l_64:
        c.V0 = mem.ReadU16(c.S0 + 48U);
        c.V1 = 2147942400U;
        // The halfword is sign-extended, so only a negative value takes the branch that writes
        // 2560 to offset 124 and stores step+1 directly.
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13354U);
        c.At = 2147942400U;
        mem.WriteU32(c.At + 12084U, c.V0);
        if((int)c.V1 >= 0) {
            c.V1 = 2560U;
        } else {
            c.V1 = 2560U;
            c.V0 = mem.ReadU16(c.S0 + 44U);
            mem.WriteU16(c.S0 + 124U, (ushort)c.V1);
            c.V0 = c.V0 + 1U;
            mem.WriteU16(c.S0 + 44U, (ushort)c.V0);
        }
        // Steps 3 and 4 share the next check: if this global word does not equal 262144, the step
        // is reset to 1, which also overrides an advance stored just above.
        c.V1 = 2147942400U;
        c.V1 = mem.ReadU32(c.V1 + 13316U);
        c.V0 = 262144U;
        goto l_156;
        l_80:
        c.V0 = mem.ReadU16(c.S0 + 48U);
        c.V1 = 2147942400U;
        c.V1 = mem.ReadU32(c.V1 + 13316U);
        c.At = 2147942400U;
        mem.WriteU32(c.At + 12084U, c.V0);
        c.V0 = 262144U;
        l_156:
        if(c.V1 == c.V0) {
            c.V0 = 1U;
            goto l_159;
        }
        c.V0 = 1U;
        l_157:
        mem.WriteU16(c.S0 + 44U, (ushort)c.V0);
        l_159:
        c.A0 = 0U;
        l_163:
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14396U);
        c.A1 = 0U;
        c.RA = 2149314468U;
        Dispatcher.Call(c, m, c.V0);
        c.A1 = mem.ReadU16(c.S0 + 44U);
        c.A0 = 2149253120U;
        c.A0 = c.A0 - 9856U;
        c.RA = 2149314488U;
        SoTN_main.FntPrint(c, m);
        c.A1 = 2147942400U;
        c.A1 = mem.ReadU16(c.A1 + 13316U);
        c.A2 = 2147942400U;
        c.A2 = mem.ReadU16(c.A2 + 13318U);
        c.A0 = 2149253120U;
        c.A0 = c.A0 - 9840U;
        c.RA = 2149314520U;
        SoTN_main.FntPrint(c, m);
        c.RA = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B81E8_lib(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24U;
        mem.WriteU32(c.SP + 16U, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20U, c.RA);
        // Offset 140 holds another entity's address. This one lives only while that entity's step
        // is 4; otherwise it is destroyed, with A0 still holding its own address, and the function
        // returns without the tail call.
        c.V0 = mem.ReadU32(c.S0 + 140U);
        c.V1 = mem.ReadU16(c.V0 + 44U);
        c.V0 = 4U;
        if(c.V1 != c.V0) {
            c.RA = 2149314588U;
            DestroyEntity_lib(c, m);
            goto l_224;
        }
        // Own step: 0 initializes, 1 moves, and any other value only runs the tail call.
        c.V1 = mem.ReadU16(c.S0 + 44U);
        if(c.V1 == 0U) {
            c.V0 = 1U;
            goto l_190;
        }
        c.V0 = 1U;
        if(c.V1 == c.V0) {
            c.A0 = 0U;
            goto l_210;
        } else {
            c.A0 = 0U;
            goto l_221;
        }
        l_190:
        c.A0 = 2149056512U;
        c.A0 = c.A0 + 2132U;
        c.RA = 2149314644U;
        InitializeEntity_lib(c, m);
        // Offset 20 picks the sign: the word at offset 8 becomes 16384 when it is zero and -16384
        // (stored as 4294950912) otherwise, while offset 12 gets -24576 in either case.
        c.V1 = mem.ReadU16(c.S0 + 20U);
        c.V0 = 4294934530U;
        mem.WriteU16(c.S0 + 84U, (ushort)c.V0);
        c.V0 = 4294942720U;
        mem.WriteU32(c.S0 + 12U, c.V0);
        c.V0 = 16384U;
        if(c.V1 == 0U) {
            mem.WriteU32(c.S0 + 8U, c.V0);
        } else {
            mem.WriteU32(c.S0 + 8U, c.V0);
            c.V0 = 4294950912U;
            mem.WriteU32(c.S0 + 8U, c.V0);
        }
        c.V1 = mem.ReadU16(c.S0 + 6U);
        c.V0 = 32U;
        mem.WriteU16(c.S0 + 90U, (ushort)c.V0);
        c.V0 = 33183U;
        mem.WriteU16(c.S0 + 22U, (ushort)c.V0);
        c.V0 = 2149056512U;
        c.V0 = c.V0 + 7240U;
        mem.WriteU32(c.S0 + 76U, c.V0);
        // Offset 20 is cleared after being read and offset 6 drops by 16. Offset 0 gets a one-time
        // jump of offset 8 times 32: 16384 << 5 adds 524288, and -16384 wraps to subtract the same
        // amount.
        c.V0 = mem.ReadU32(c.S0 + 8U);
        mem.WriteU16(c.S0 + 80U, (ushort)0);
        mem.WriteU16(c.S0 + 82U, (ushort)0);
        mem.WriteU16(c.S0 + 20U, (ushort)0);
        c.V1 = c.V1 - 16U;
        mem.WriteU16(c.S0 + 6U, (ushort)c.V1);
        c.V1 = mem.ReadU32(c.S0 + 0U);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 0U, c.V0);
        goto l_211;
        l_210:
        c.V0 = mem.ReadU32(c.S0 + 0U);
        c.V1 = mem.ReadU32(c.S0 + 8U);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 0U, c.V0);
        c.V0 = mem.ReadU32(c.S0 + 4U);
        c.V1 = mem.ReadU32(c.S0 + 12U);
        // A negative signed halfword at offset 82 destroys the entity and skips the tail call;
        // initialization writes it as 0 and this routine never changes it.
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 82U);
        c.V0 = c.V0 + c.V1;
        if((int)c.A0 >= 0) {
            mem.WriteU32(c.S0 + 4U, c.V0);
            goto l_211;
        }
        mem.WriteU32(c.S0 + 4U, c.V0);
        c.A0 = c.S0;
        c.RA = 2149314812U;
        DestroyEntity_lib(c, m);
        goto l_224;
        l_211:
        c.A0 = 0U;
        l_221:
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14396U);
        c.A1 = 0U;
        c.RA = 2149314844U;
        Dispatcher.Call(c, m, c.V0);
        l_224:
        c.RA = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP = c.SP + 24U;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_lib(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Linear congruential step on a global seed word: seed = seed * 257 * 65537 + 1 = seed *
        // 16843009 + 1, wrapping at 32 bits and built from two shift-and-add pairs.
        c.V1 = 2148073472U;
        c.V1 = mem.ReadU32(c.V1 + 30904U);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1U;
        c.At = 2148073472U;
        mem.WriteU32(c.At + 30904U, c.V0);
        // Returns the top 8 bits of the new seed, 0..255; e.g. seed 1 becomes 16843010, giving 1.
        c.V0 = c.V0 >> 24;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_lib(CpuContext c, IMemory m) {
        // The widescreen pre-hook runs first; the regular implementation runs only when it returns
        // true.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        Update_lib_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_lib_Impl(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // A 40-byte frame saves RA, S1 and S0, which hold the record pointers for the whole loop.
        c.SP = c.SP - 40U;
        c.A0 = 0U;
        c.A2 = 2149384192U;
        c.A2 = c.A2 + 21132U;
        c.A1 = 65535U;
        mem.WriteU32(c.SP + 32U, c.RA);
        mem.WriteU32(c.SP + 28U, c.S1);
        mem.WriteU32(c.SP + 24U, c.S0);
        // Walks 32 halfword counters at a fixed address. The index is shifted left 16 and then
        // arithmetically right 15 to give index*2. Each nonzero counter drops by one through
        // adding 65535 and keeping 16 bits, and zero counters stay at zero.
        c.V0 = c.A0 << 16;
        lW0_4:
        Interrupts.Poll(c, m);
        c.V0 = (uint)((int)c.V0 >> 15);
        c.V1 = c.V0 + c.A2;
        c.V0 = mem.ReadU16(c.V1 + 0U);
        if(c.V0 == 0U) {
            c.V0 = c.A0 + 1U;
        } else {
            c.V0 = c.A0 + 1U;
            c.V0 = mem.ReadU16(c.V1 + 0U);
            c.V0 = c.V0 + c.A1;
            mem.WriteU16(c.V1 + 0U, (ushort)c.V0);
            c.V0 = c.A0 + 1U;
        }
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
        if(c.V0 != 0U) {
            c.V0 = c.A0 << 16;
            goto lW0_4;
        }
        c.V0 = c.A0 << 16;
        // A global countdown word: when nonzero it is decremented, and on the call where it
        // reaches zero, the function stored in another global word is called with the following
        // word as A0.
        c.V1 = 2148073472U;
        c.V1 = c.V1 + 29712U;
        c.V0 = mem.ReadU32(c.V1 + 0U);
        if(c.V0 == 0U) {
            c.V0 = c.V0 - 1U;
            goto l_76;
        }
        c.V0 = c.V0 - 1U;
        if(c.V0 != 0U) {
            mem.WriteU32(c.V1 + 0U, c.V0);
            goto l_76;
        }
        mem.WriteU32(c.V1 + 0U, c.V0);
        c.A0 = 2148073472U;
        c.A0 = mem.ReadU32(c.A0 + 29716U);
        c.V0 = 2147745792U;
        c.V0 = mem.ReadU32(c.V0 - 14412U);
        c.RA = 2149315076U;
        Dispatcher.Call(c, m, c.V0);
        l_76:
        c.S1 = 2147942400U;
        c.S1 = c.S1 + 25304U;
        c.V0 = 2148007936U;
        c.V0 = c.V0 - 4136U;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if(c.V0 == 0U) {
            c.S0 = c.S1 + 72U;
            goto l_485;
        }
        c.S0 = c.S1 + 72U;
        l_109:
        Interrupts.Poll(c, m);
        // Records with a zero routine address are skipped entirely, including the clearing after
        // the call.
        c.V0 = mem.ReadU32(c.S0 + 4294967264U);
        if(c.V0 == 0U) {
            goto l_445;
        }
        // Step 0 bypasses every check below, so a record at step 0 is always called.
        c.V0 = mem.ReadU16(c.S0 + 4294967268U);
        if(c.V0 == 0U) {
            goto l_260;
        }
        // Flags bit 31 requests a bounds test of offsets 2 and 6. With bit 30 set the window is
        // -64..320 by -64..288; otherwise it is -128..384 by -128..352. A value outside it
        // destroys the record.
        c.A1 = mem.ReadU32(c.S0 + 4294967276U);
        if((int)c.A1 >= 0) {
            c.V0 = 33554432U;
            goto l_134;
        }
        c.V0 = 33554432U;
        c.V0 = 1073741824U;
        c.V0 = c.A1 & c.V0;
        c.A0 = mem.ReadU16(c.S0 + 4294967226U);
        c.V1 = mem.ReadU16(c.S0 + 4294967230U);
        if(c.V0 == 0U) {
            c.V0 = c.A0 + 64U;
            goto l_122;
        }
        // Adding the margin and masking to 16 bits turns the two-sided range test into one
        // unsigned compare; e.g. x = -10 gives 54 and is inside, while x = 330 gives 394 and is
        // outside.
        c.V0 = c.A0 + 64U;
        c.V0 = c.V0 & 65535U;
        c.V0 = (uint)(c.V0 < 385U ? 1 : 0);
        if(c.V0 == 0U) {
            c.V0 = c.V1 + 64U;
            goto l_178;
        }
        c.V0 = c.V1 + 64U;
        c.V0 = c.V0 & 65535U;
        c.V0 = (uint)(c.V0 < 353U ? 1 : 0);
        if(c.V0 != 0U) {
            c.V0 = 33554432U;
            goto l_134;
        }
        c.V0 = 33554432U;
        goto l_178;
        l_122:
        c.V0 = c.A0 + 128U;
        c.V0 = c.V0 & 65535U;
        c.V0 = (uint)(c.V0 < 513U ? 1 : 0);
        if(c.V0 == 0U) {
            c.V0 = c.V1 + 128U;
            goto l_178;
        }
        c.V0 = c.V1 + 128U;
        c.V0 = c.V0 & 65535U;
        c.V0 = (uint)(c.V0 < 481U ? 1 : 0);
        if(c.V0 == 0U) {
            c.V0 = 33554432U;
            goto l_178;
        }
        c.V0 = 33554432U;
        l_134:
        c.V0 = c.A1 & c.V0;
        if(c.V0 == 0U) {
            c.V0 = c.A1 & 15U;
            goto l_188;
        }
        c.V0 = c.A1 & 15U;
        c.V0 = mem.ReadU16(c.S0 + 4294967230U);
        c.A0 = 2147942400U;
        c.A0 = mem.ReadU16(c.A0 + 12434U);
        c.V1 = 2147942400U;
        c.V1 = mem.ReadU16(c.V1 + 12456U);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 8;
        c.V1 = c.V1 + 128U;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = c.V1 << 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if(c.V1 == 0U) {
            c.V0 = c.A1 & 15U;
            goto l_188;
        }
        c.V0 = c.A1 & 15U;
        l_178:
        c.A0 = c.S1;
        c.RA = 2149315332U;
        DestroyEntity_lib(c, m);
        c.S1 = c.S1 + 188U;
        goto l_455;
        l_188:
        if(c.V0 == 0U) {
            c.V1 = c.A1 & 1U;
        } else {
            c.V1 = c.A1 & 1U;
            c.V0 = mem.ReadU8(c.S0 + 1U);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 | c.V1;
            c.V0 = c.V0 << 1;
            c.V1 = mem.ReadU32(c.S0 + 4294967276U);
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 7292U);
            c.V1 = c.V1 - 1U;
            mem.WriteU32(c.S0 + 4294967276U, c.V1);
            c.V1 = c.V1 & 15U;
            // When the count reaches zero, offset 22 is restored from offset 106, which is then
            // cleared.
            if(c.V1 != 0U) {
                mem.WriteU16(c.S0 + 4294967246U, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S0 + 4294967246U, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 34U);
                mem.WriteU16(c.S0 + 34U, (ushort)0);
                mem.WriteU16(c.S0 + 4294967246U, (ushort)c.V0);
            }
        }
        // Bit 29 with bit 28 clear keeps the record, but skips its call while offsets 2 and 6 are
        // outside the -64..320 by -64..288 window.
        c.V0 = 536870912U;
        c.V0 = c.A1 & c.V0;
        if(c.V0 == 0U) {
            c.V0 = 268435456U;
        } else {
            c.V0 = 268435456U;
            c.V0 = c.A1 & c.V0;
            if(c.V0 == 0U) {
                c.V0 = mem.ReadU16(c.S0 + 4294967226U);
                c.V0 = c.V0 + 64U;
                c.V0 = c.V0 & 65535U;
                c.V0 = (uint)(c.V0 < 385U ? 1 : 0);
                if(c.V0 == 0U) {
                    goto l_445;
                }
                c.V0 = mem.ReadU16(c.S0 + 4294967230U);
                c.V0 = c.V0 + 64U;
                c.V0 = c.V0 & 65535U;
                c.V0 = (uint)(c.V0 < 353U ? 1 : 0);
                if(c.V0 == 0U) {
                    goto l_445;
                }
            }
        }
        // A nonzero signed halfword at offset 88 is decremented, and unless flags bit 20 is set,
        // the call is skipped this time.
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 16U);
        if(c.V0 == 0U) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.V0 = c.V1 - 1U;
            mem.WriteU16(c.S0 + 16U, (ushort)c.V0);
            c.V0 = 1048576U;
            c.V0 = c.A1 & c.V0;
            if(c.V0 == 0U) {
                goto l_445;
            }
        }
        // When this global word is nonzero, records with flags bit 8 or 13 (mask 8448) still run.
        // Those with only bit 9 run when the low two bits of another global word are zero, and all
        // others are skipped.
        c.V0 = 2148073472U;
        c.V0 = mem.ReadU32(c.V0 + 29692U);
        if(c.V0 == 0U) {
            c.V0 = c.A1 & 8448U;
        } else {
            c.V0 = c.A1 & 8448U;
            if(c.V0 != 0U) {
                c.V0 = c.A1 & 512U;
            } else {
                c.V0 = c.A1 & 512U;
                if(c.V0 == 0U) {
                    goto l_445;
                }
                c.V0 = 2147745792U;
                c.V0 = mem.ReadU32(c.V0 - 14140U);
                c.V0 = c.V0 & 3U;
                if(c.V0 != 0U) {
                    goto l_445;
                }
            }
        }
        l_260:
        c.V0 = mem.ReadU32(c.S0 + 4294967264U);
        c.At = 2147942400U;
        mem.WriteU32(c.At + 4294951864U, c.S1);
        c.A0 = c.S1;
        c.RA = 2149315620U;
        Dispatcher.Call(c, m, c.V0);
        mem.WriteU16(c.S0 + 4294967292U, (ushort)0);
        mem.WriteU8(c.S0 + 0U, (byte)0);
        l_445:
        c.S1 = c.S1 + 188U;
        l_455:
        c.V0 = 2148007936U;
        c.V0 = c.V0 - 4136U;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if(c.V0 != 0U) {
            // S0 is advanced on both paths, so it stays 72 bytes ahead of S1.
            c.S0 = c.S0 + 188U;
            goto l_109;
        }
        c.S0 = c.S0 + 188U;
        l_485:
        c.RA = mem.ReadU32(c.SP + 32U);
        c.S1 = mem.ReadU32(c.SP + 28U);
        c.S0 = mem.ReadU32(c.SP + 24U);
        c.SP = c.SP + 40U;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateStageEntities_lib(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Walks the same 188-byte records as Update_lib_Impl, but with no bounds, offset-88 or
        // global gating. Past step 0, a record runs only when flags bit 16 is set.
        c.SP = c.SP - 32U;
        mem.WriteU32(c.SP + 20U, c.S1);
        c.S1 = 2147942400U;
        c.S1 = c.S1 + 25304U;
        c.V0 = 2148007936U;
        c.V0 = c.V0 - 4136U;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        mem.WriteU32(c.SP + 28U, c.RA);
        mem.WriteU32(c.SP + 24U, c.S2);
        if(c.V0 == 0U) {
            mem.WriteU32(c.SP + 16U, c.S0);
            goto l_108;
        }
        mem.WriteU32(c.SP + 16U, c.S0);
        // S2 holds the same halfword table base that Update_lib_Impl uses for the offset-22
        // countdown.
        c.S2 = 2149056512U;
        c.S2 = c.S2 + 7292U;
        c.S0 = c.S1 + 72U;
        l_57:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.S0 + 4294967264U);
        if(c.V0 == 0U) {
            goto l_100;
        }
        c.V0 = mem.ReadU16(c.S0 + 4294967268U);
        if(c.V0 == 0U) {
            c.V0 = 65536U;
            goto l_75;
        }
        c.V0 = 65536U;
        c.V1 = mem.ReadU32(c.S0 + 4294967276U);
        c.V0 = c.V1 & c.V0;
        if(c.V0 == 0U) {
            c.V0 = c.V1 & 15U;
            goto l_100;
        }
        c.V0 = c.V1 & 15U;
        // Same low-nibble countdown as in Update_lib_Impl, except that bit 0 is read from the
        // halfword at the flags address.
        if(c.V0 != 0U) {
            c.V0 = mem.ReadU8(c.S0 + 1U);
            c.V1 = mem.ReadU16(c.S0 + 4294967276U);
            c.V0 = c.V0 << 1;
            c.V1 = c.V1 & 1U;
            c.V0 = c.V0 | c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.S2;
            c.V1 = mem.ReadU32(c.S0 + 4294967276U);
            c.V0 = mem.ReadU16(c.V0 + 0U);
            c.V1 = c.V1 - 1U;
            mem.WriteU32(c.S0 + 4294967276U, c.V1);
            c.V1 = c.V1 & 15U;
            if(c.V1 != 0U) {
                mem.WriteU16(c.S0 + 4294967246U, (ushort)c.V0);
                goto l_71;
            }
            mem.WriteU16(c.S0 + 4294967246U, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 34U);
            mem.WriteU16(c.S0 + 34U, (ushort)0);
            mem.WriteU16(c.S0 + 4294967246U, (ushort)c.V0);
        }
        l_71:
        l_75:
        c.V0 = mem.ReadU32(c.S0 + 4294967264U);
        c.At = 2147942400U;
        mem.WriteU32(c.At + 4294951864U, c.S1);
        c.A0 = c.S1;
        c.RA = 2149315880U;
        Dispatcher.Call(c, m, c.V0);
        mem.WriteU16(c.S0 + 4294967292U, (ushort)0);
        mem.WriteU8(c.S0 + 0U, (byte)0);
        l_100:
        c.S1 = c.S1 + 188U;
        c.V0 = 2148007936U;
        c.V0 = c.V0 - 4136U;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        if(c.V0 != 0U) {
            c.S0 = c.S0 + 188U;
            goto l_57;
        }
        c.S0 = c.S0 + 188U;
        l_108:
        c.RA = mem.ReadU32(c.SP + 28U);
        c.S2 = mem.ReadU32(c.SP + 24U);
        c.S1 = mem.ReadU32(c.SP + 20U);
        c.S0 = mem.ReadU32(c.SP + 16U);
        c.SP = c.SP + 32U;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_lib(CpuContext c, IMemory m) {
        // Same pre-hook pattern as Update_lib: the implementation runs only when the widescreen
        // hook returns true.
        if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        HitDetection_lib_Impl(c, m);
    }
}
