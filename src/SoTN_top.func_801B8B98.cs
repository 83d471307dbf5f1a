/*
 * Both routines run on the emulated MIPS registers in CpuContext and read and write through
 * PSMemory, passing values in A0–A3, V0 and SP. The first pops a 0x28-byte frame and restores RA
 * and S0–S3 from it. The second keeps a pointer to an entity-address slot in S1 and switches on
 * the entity's step byte at +0x24. Step 0 sets fields up; step 1 updates +0xA and +0x10 each call
 * and, when a countdown at +0x2C hits zero, spawns a second entity.
 */
namespace Recompiled;

public static unsafe partial class SoTN_top {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801B8B98(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory p2 = (ZalriVel.Runtime.Memory.PSMemory)m;

            // SP must still point at the saved frame, so these reads have to come before the 0x28
            // pop.
            c.RA = p2.ReadU32(c.SP + 0x20);
            c.S3 = p2.ReadU32(c.SP + 0x1C);
            c.S2 = p2.ReadU32(c.SP + 0x18);
            c.S1 = p2.ReadU32(c.SP + 0x14);
            c.S0 = p2.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x28);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AxeKnightUnkFunc1_top(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory p2 = (ZalriVel.Runtime.Memory.PSMemory)m;
            // S1, RA and S0 are saved in the top of the 0x48-byte frame; SP+0x10 onward is a
            // scratch buffer used in step 1.
            c.SP = (uint)(c.SP - 0x48);
            p2.WriteU32(c.SP + 0x3C, c.S1);
            // The entity address is read again from S1+0 after every call rather than held in a
            // register.
            c.S1 = c.A0;
            p2.WriteU32(c.SP + 0x40, c.RA);
            p2.WriteU32(c.SP + 0x38, c.S0);
            c.RA = 0x801B8BD0;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801BA3C8);
            c.A1 = p2.ReadU32(c.S1 + 0x0);
            c.V1 = p2.ReadU8(c.A1 + 0x24);
            // Step 0 initialises, step 1 updates, and any other value goes straight to the
            // epilogue.
            if (c.V1 == 0x0) {
                c.V0 = 0x1;
            }
            else {
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.A0 = 0x55550000;
                    goto loc_801B8B34; // -> case 0x1
                }
                c.A0 = 0x55550000;
                goto loc_801B8BF8;
            }
            // Step 0 clears +0xC, stores 0xFFFF0000 at +0x10, sets the step to 1 and loads the
            // countdown with 0x100, which is 256 calls.
            p2.WriteU32(c.A1 + 0xC, 0x0);
            c.V1 = p2.ReadU32(c.S1 + 0x0);
            c.V0 = 0xFFFF0000;
            p2.WriteU32(c.V1 + 0x10, c.V0);
            c.V1 = p2.ReadU32(c.S1 + 0x0);
            c.V0 = 0x1;
            p2.WriteU8(c.V1 + 0x24, (byte)c.V0);
            c.V1 = p2.ReadU32(c.S1 + 0x0);
            c.V0 = 0x100;
            p2.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
            goto loc_801B8BFC;
        loc_801B8B34:
            c.V1 = (uint)(short)p2.ReadU16(c.A1 + 0x1E);
            // Multiplying by 0x55555556 and taking HI minus the sign bit divides the half at +0x1E
            // by 3, toward zero: 30 gives 10, and -30 gives HI -11 minus -1, which is -10.
            c.A0 = c.A0 | 0x5556;
            c.V1 = c.V1 << 16;
            c.V0 = (uint)((int)c.V1 >> 16);
            {
                long _p = (long)((int)c.V0) * (long)((int)c.A0);
                c.LO = (uint)(int)(_p);
                c.HI = (uint)(int)(_p >> 32);
            }
            // The helper at 0x8003C7BC gets the half at +0x14, the half at +0xA plus that third,
            // the buffer pointer and 0.
            c.A2 = (uint)(c.SP + 0x10);
            c.A3 = 0x0;
            c.V1 = (uint)((int)c.V1 >> 31);
            c.A0 = (uint)(short)p2.ReadU16(c.A1 + 0x14);
            c.A1 = (uint)(short)p2.ReadU16(c.A1 + 0xA);
            c.V0 = c.HI;
            c.V0 = c.V0 - c.V1;
            c.A1 = (uint)((int)c.A1 + (int)c.V0);
            c.A1 = c.A1 << 16;
            c.V0 = 0x80040000;
            c.V0 = p2.ReadU32(c.V0 - 0x3844);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801B8C70;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // If bit 0 of the buffer's first word is set, the half at buffer offset 0x18 is added
            // to +0xA.
            c.V0 = p2.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0x0) {
                c.A0 = p2.ReadU32(c.S1 + 0x0);
                c.V1 = (uint)(short)p2.ReadU16(c.SP + 0x28);
                c.V0 = (uint)(short)p2.ReadU16(c.A0 + 0xA);
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                p2.WriteU16(c.A0 + 0xA, (ushort)c.V0);
                c.V1 = p2.ReadU32(c.S1 + 0x0);
                c.V0 = (uint)(int)p2.ReadU32(c.V1 + 0x10);
                // Below 0x4000, the countdown is set to 1 so that it reaches zero in this same
                // call.
                c.V0 = (uint)((int)c.V0 < (int)0x4000 ? 1 : 0);
                if (c.V0 == 0x0) {
                    c.V0 = 0x1;
                }
                else {
                    c.V0 = 0x1;
                    p2.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
                    c.V1 = p2.ReadU32(c.S1 + 0x0);
                }
                // Negates and halves, keeping the larger half: 0x10000 becomes -0x10000, then
                // -0x8000; 3 becomes -3, then -2.
                c.V0 = (uint)(int)p2.ReadU32(c.V1 + 0x10);
                c.V0 = 0x0 - c.V0;
                p2.WriteU32(c.V1 + 0x10, c.V0);
                c.A0 = p2.ReadU32(c.S1 + 0x0);
                c.V1 = (uint)(int)p2.ReadU32(c.A0 + 0x10);
                c.V0 = c.V1 >> 31;
                c.V0 = (uint)((int)c.V0 + (int)c.V1);
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V1 = (uint)((int)c.V1 - (int)c.V0);
                p2.WriteU32(c.A0 + 0x10, c.V1);
            }
            c.V1 = p2.ReadU32(c.S1 + 0x0);
            c.V0 = p2.ReadU32(c.V1 + 0x10);
            // 0x1800 is added on every step-1 call.
            c.V0 = (uint)((int)c.V0 + 0x1800);
            p2.WriteU32(c.V1 + 0x10, c.V0);
            c.V1 = p2.ReadU32(c.S1 + 0x0);
            c.V0 = (uint)(short)p2.ReadU16(c.V1 + 0x2C);
            c.V0 = (uint)((int)c.V0 - 0x1);
            p2.WriteU16(c.V1 + 0x2C, (ushort)c.V0);
            c.V0 = p2.ReadU32(c.S1 + 0x0);
            c.V0 = (uint)(short)p2.ReadU16(c.V0 + 0x2C);
            if (c.V0 == 0x0) {
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 0x27A8;
                c.A1 = (uint)(c.A0 + 0x1780);
                c.RA = 0x801B8D50;
                AllocEntity_top(c, m);
                c.S0 = c.V0;
                // If the allocation returns null, the setup is skipped, but the two calls below
                // still run.
                if (c.S0 == 0x0) {
                    c.A0 = 0x2;
                }
                else {
                    c.A0 = 0x2;
                    c.A1 = c.S0;
                    c.RA = 0x801B8D64;
                    // The new entity takes this one's +0x14 and +0xA at +0x2 and +0x6.
                    CreateEntityFromCurrentEntity_top(c, m);
                    c.V0 = p2.ReadU32(c.S1 + 0x0);
                    c.V0 = (uint)(short)p2.ReadU16(c.V0 + 0x14);
                    p2.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                    c.V0 = p2.ReadU32(c.S1 + 0x0);
                    c.V0 = (uint)(short)p2.ReadU16(c.V0 + 0xA);
                    p2.WriteU16(c.S0 + 0x30, (ushort)0x0);
                    p2.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                }
                c.V0 = 0x80040000;
                c.V0 = p2.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x655;
                c.RA = 0x801B8DA0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801B8DA8;
                UnkPolyFunc0_top(c, m);
            }
        loc_801B8BF8:
        loc_801B8BFC:
            c.RA = p2.ReadU32(c.SP + 0x40);
            c.S1 = p2.ReadU32(c.SP + 0x3C);
            c.S0 = p2.ReadU32(c.SP + 0x38);
            c.SP = (uint)(c.SP + 0x48);
    }
}
