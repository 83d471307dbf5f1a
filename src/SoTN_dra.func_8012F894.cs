using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_dra
{
#if false // Left out of the build (see README): needs func_8012CB0C, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]public static void func_8012F894(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU32(c.V0 + 0x2F2C);
        // This saves the callee-saved registers in a 0x90-byte frame. SP+24 and SP+64 are
        // collision result buffers, and SP+16 carries the fifth argument to func_8012F83C.
        c.SP = c.SP - 0x90;
        mem.WriteU32(c.SP + 128, c.S6);
        c.S6 = c.A0;
        mem.WriteU32(c.SP + 140, c.RA);
        mem.WriteU32(c.SP + 136, c.FP);
        mem.WriteU32(c.SP + 132, c.S7);
        mem.WriteU32(c.SP + 124, c.S5);
        mem.WriteU32(c.SP + 120, c.S4);
        mem.WriteU32(c.SP + 116, c.S3);
        mem.WriteU32(c.SP + 112, c.S2);
        mem.WriteU32(c.SP + 108, c.S1);
        // If bit 0x4 of 0x80072F2C is clear, the entity is destroyed and every update below is
        // skipped.
        c.V0 = c.V0 & 0x4;
        if (c.V0 != 0) 
        {
            mem.WriteU32(c.SP + 104, c.S0);
        }
        else 
        {
            mem.WriteU32(c.SP + 104, c.S0);
            c.RA = 0x8012F8DC;
            DestroyEntity_dra(c, m);
            goto L19;
        }
        c.V1 = 0x80080000;
        c.V1 = mem.ReadU8(c.V1 + 0x3484);
        c.V0 = 0xE1;
        if (c.V1 == c.V0) 
        {
            // When the byte at 0x80073484 is 0xE1, the radius is reloaded from the word table at
            // 0x800B0924, indexed by 0x80073428, before the step handlers below adjust it.
            c.V0 = 0x80080000;
            c.V0 = mem.ReadU16(c.V0 + 0x3428);
            c.V0 = c.V0 << 2;
            c.At = 0x800B0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 0x924);
            c.At = 0x800B0000;
            mem.WriteU32(c.At + 0x920, c.V0);
        }
        // Step 0 runs once: it allocates primitives, sets the initial fields, and advances the
        // step at S6+0x2C to 1.
        c.V0 = mem.ReadU16(c.S6 + 0x2C);
        if (c.V0 != 0) 
        {
            c.S5 = 0;
        }
        else 
        {
            c.S5 = 0;
            c.A0 = 4;
            c.A1 = 6;
            c.RA = 0x8012F938;
            AllocPrimitives(c, m);
            c.V1 = 0xFFFFFFFF;
            // On failure, -1 is stored and the function exits with the step still 0, so allocation
            // is retried on the next call.
            if (c.V0 == c.V1) 
            {
                mem.WriteU32(c.S6 + 0x64, c.V0);
                goto L19;
            }
            mem.WriteU32(c.S6 + 0x64, c.V0);
            c.V0 = 0xF;
            mem.WriteU16(c.S6 + 0x54, (ushort)c.V0);
            c.V0 = 0x7E;
            mem.WriteU16(c.S6 + 0x5A, (ushort)c.V0);
            c.A0 = 0x80080000;
            c.A0 = mem.ReadU16(c.A0 + 0x33EE);
            c.V1 = mem.ReadU16(c.S6 + 0x2C);
            c.V0 = 0x04860000;
            mem.WriteU32(c.S6 + 0x34, c.V0);
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.S6 + 0x16, (ushort)c.A0);
            mem.WriteU16(c.S6 + 0x2C, (ushort)c.V1);
        }
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU16(c.V0 + 0x33FC);
        c.V0 = c.V0 - 2;
        mem.WriteU16(c.S6 + 0x24, (ushort)c.V0);
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU16(c.V0 + 0x33EC);
        mem.WriteU16(c.S6 + 0x14, (ushort)c.V0);
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU32(c.V0 + 0x33E0);
        c.A0 = 0x30000;
        // This takes the magnitude of the signed speed at 0x800733E0. Only values above 0x30000
        // set bit 0x8 and write 0x70; otherwise that bit and both bytes are cleared.
        if ((int)c.V0 < 0) 
        {
            c.V0 = 0 - c.V0;
        }
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0) 
        {
            c.V1 = 0x70;
        }
        else 
        {
            c.V1 = 0x70;
            c.V0 = mem.ReadU8(c.S6 + 0x19);
            c.V0 = c.V0 | 0x8;
            mem.WriteU8(c.S6 + 0x19, (byte)c.V0);
            c.At = 0x80080000;
            mem.WriteU8(c.At + 0x33F1, (byte)c.V0);
            mem.WriteU8(c.S6 + 0x18, (byte)c.V1);
            c.V0 = 0x80080000;
            c.V0 = mem.ReadU32(c.V0 + 0x33E0);
            c.At = 0x80080000;
            mem.WriteU8(c.At + 0x33F0, (byte)c.V1);
            if ((int)c.V0 < 0) 
            {
                c.V0 = 0 - c.V0;
            }
            // The speed in excess of 0x30000 is divided by 2048, capped at 0x80, and stored as its
            // bitwise complement. For example, |speed| = 0x40000 gives 0x10000 >> 11 = 0x20 and
            // stores 0xDF. Because of the cap, the stored byte never drops below 0x7F.
            c.V0 = c.V0 - c.A0;
            c.S2 = (uint)((int)c.V0 >> 11);
            c.V0 = (uint)((int)c.S2 < 0x81 ? 1 : 0);
            if (c.V0 != 0) 
            {
                c.V0 = ~(0u | c.S2);
            }
            else 
            {
                c.V0 = ~(0u | c.S2);
                c.S2 = 0x80;
                c.V0 = ~(0u | c.S2);
            }
            mem.WriteU8(c.S6 + 0x6C, (byte)c.V0);
            c.At = 0x80080000;
            mem.WriteU8(c.At + 0x3444, (byte)c.V0);
            goto L0;
        }
        c.V0 = mem.ReadU8(c.S6 + 0x19);
        c.V0 = c.V0 & 0xF7;
        mem.WriteU8(c.S6 + 0x19, (byte)c.V0);
        c.At = 0x80080000;
        mem.WriteU8(c.At + 0x33F1, (byte)c.V0);
        mem.WriteU8(c.S6 + 0x18, (byte)0);
        c.At = 0x80080000;
        mem.WriteU8(c.At + 0x33F0, (byte)0);
        L0: 
        c.V0 = 0x80080000;
        // Subtracting 1 and doing an unsigned compare against 9 selects the values 1..9 of the
        // halfword at 0x80073406. A value of 0 wraps to 0xFFFFFFFF and skips the table, just like
        // 10 and above.
        c.V0 = mem.ReadU16(c.V0 + 0x3406);
        c.V1 = c.V0 - 1;
        c.V0 = (uint)(c.V1 < 0x9 ? 1 : 0);
        uint jumpTarget;
        if (c.V0 == 0) 
        {
            c.V0 = c.V1 << 2;
        }
        else 
        {
            c.V0 = c.V1 << 2;
            c.At = 0x800E0000;
            c.At = c.At + c.V0;
            // The table holds 4-byte code addresses at 0x800E1EF0. Only the targets below are
            // followed inline; any other target goes to the dispatcher and returns.
            c.V0 = mem.ReadU32(c.At + 0x1EF0);
            jumpTarget = c.V0;
            if (jumpTarget <= 0x8012FAEC) 
            {
                if (jumpTarget == 0x8012FA7C) 
                {
                    goto L1;
                }
                if (jumpTarget == 0x8012FA98) 
                {
                    goto L2;
                }
                if (jumpTarget == 0x8012FAEC) 
                {
                    goto L3;
                }
            }
            else if (jumpTarget <= 0x8012FB58) 
            {
                if (jumpTarget == 0x8012FB50) 
                {
                    goto L4;
                }
                if (jumpTarget == 0x8012FB58) 
                {
                    goto L5;
                }
            }
            else 
            {
                if (jumpTarget == 0x8012FB80) 
                {
                    goto L6;
                }
                if (jumpTarget == 0x8012FBB4) 
                {
                    goto L9;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // The radius at 0x800B0920 becomes 8 only when 0x800B0914 is 1; otherwise it is left
            // unchanged.
            L1: 
            c.V1 = 0x800B0000;
            c.V1 = mem.ReadU32(c.V1 + 0x914);
            c.V0 = 1;
            if (c.V1 != c.V0) 
            {
                c.V0 = 8;
                goto L9;
            }
            c.V0 = 8;
            goto L8;
            L2: 
            c.V1 = 0x800B0000;
            c.V1 = mem.ReadU32(c.V1 + 0x914);
            c.V0 = (uint)(c.V1 < 0x5 ? 1 : 0);
            if (c.V0 == 0) 
            {
                c.V0 = c.V1 << 2;
                goto L9;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x800E0000;
            c.At = c.At + c.V0;
            // The second table, at 0x800E1F18, is indexed by 0x800B0914 and is used only for
            // values 0..4. Target 0x8012FAC8 subtracts the signed halfword at 0x800B0A4C + 2 *
            // (halfword at 0x80073428) from the radius.
            c.V0 = mem.ReadU32(c.At + 0x1F18);
            jumpTarget = c.V0;
            if (jumpTarget != 0x8012FAC8) 
            {
                if (jumpTarget == 0x8012FB80) 
                {
                    goto L6;
                }
                if (jumpTarget == 0x8012FBB4) 
                {
                    goto L9;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            }
            c.V0 = 0x80080000;
            c.V0 = mem.ReadU16(c.V0 + 0x3428);
            c.V0 = c.V0 << 1;
            c.At = 0x800B0000;
            c.At = c.At + c.V0;
            c.V1 = (uint)(short)mem.ReadU16(c.At + 0xA4C);
            goto L7;
            L3: 
            c.V0 = 0x80080000;
            c.V0 = mem.ReadU32(c.V0 + 0x33E4);
            if ((int)c.V0 < 0) 
            {
                c.V1 = 0x80140000;
                c.V1 = mem.ReadU32(c.V1 - 0x7BD0);
                c.V0 = (uint)((int)c.V1 < 0x701 ? 1 : 0);
                if (c.V0 != 0) 
                {
                    c.V0 = c.V1 - 0x20;
                }
                else 
                {
                    c.V0 = c.V1 - 0x20;
                    c.At = 0x80140000;
                    mem.WriteU32(c.At - 0x7BD0, c.V0);
                }
                c.V0 = 0xA;
                goto L8;
            }
            c.V1 = 0x80140000;
            c.V1 = mem.ReadU32(c.V1 - 0x7BD0);
            c.V0 = (uint)((int)c.V1 < 0x7C0 ? 1 : 0);
            if (c.V0 == 0) 
            {
                c.V0 = c.V1 + 0x20;
            }
            else 
            {
                c.V0 = c.V1 + 0x20;
                c.At = 0x80140000;
                mem.WriteU32(c.At - 0x7BD0, c.V0);
            }
            c.V0 = 0xC;
            goto L8;
            L4: 
            c.V0 = 0xC;
            goto L8;
            L5: 
            c.V1 = 0x80140000;
            c.V1 = mem.ReadU32(c.V1 - 0x7BD0);
            c.V0 = (uint)((int)c.V1 < 0x900 ? 1 : 0);
            if (c.V0 == 0) 
            {
                c.V0 = c.V1 + 0x20;
                goto L9;
            }
            c.V0 = c.V1 + 0x20;
            c.At = 0x80140000;
            mem.WriteU32(c.At - 0x7BD0, c.V0);
            goto L9;
            L6: 
            c.V0 = 0x80080000;
            c.V0 = mem.ReadU16(c.V0 + 0x3428);
            c.V0 = c.V0 << 1;
            c.At = 0x800B0000;
            c.At = c.At + c.V0;
            c.V1 = (uint)(short)mem.ReadU16(c.At + 0xA3C);
            L7: 
            c.V0 = 0x800B0000;
            c.V0 = mem.ReadU32(c.V0 + 0x920);
            c.V0 = c.V0 - c.V1;
            L8: 
            c.At = 0x800B0000;
            mem.WriteU32(c.At + 0x920, c.V0);
        }
        L9: 
        c.A0 = 0x80080000;
        c.A0 = c.A0 + 0x33DA;
        c.A1 = 0x80080000;
        c.A1 = (uint)(short)mem.ReadU16(c.A1 + 0x33DE);
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU32(c.V0 + 0x2F20);
        c.S4 = (uint)(short)mem.ReadU16(c.A0);
        c.V0 = c.V0 & 0x1;
        // The probing path runs only when bit 0 of 0x80072F20 is set and 0x80073406 is not 7.
        // Otherwise the position comes straight from the angle and the radius.
        if (c.V0 == 0) 
        {
            c.FP = c.A1 + 0x19;
        }
        else 
        {
            c.FP = c.A1 + 0x19;
            c.V1 = 0x80080000;
            c.V1 = mem.ReadU16(c.V1 + 0x3406);
            c.V0 = 7;
            if (c.V1 != c.V0) 
            {
                c.S2 = 1;
                goto L10;
            }
            c.S2 = 1;
        }
        c.V1 = 0x80080000;
        c.V1 = mem.ReadU16(c.V1 + 0x33EC);
        c.S0 = 0x80140000;
        c.S0 = mem.ReadU32(c.S0 - 0x7BD0);
        // With a nonzero facing flag, the angle is mirrored as 0x800 - angle.
        if (c.V1 == 0) 
        {
            c.V0 = 0x800;
        }
        else 
        {
            c.V0 = 0x800;
            c.S0 = c.V0 - c.S0;
        }
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU32(c.V0 + 0x2F24);
        c.V0 = c.V0 & 0x40;
        // Bit 0x40 of 0x80072F24 overrides the angle: it becomes 0x800 when facing is 0 and 0
        // otherwise.
        if (c.V0 == 0) 
        {
            c.V0 = (uint)(c.V1 < 0x1 ? 1 : 0);
        }
        else 
        {
            c.V0 = (uint)(c.V1 < 0x1 ? 1 : 0);
            c.S0 = c.V0 << 11;
        }
        c.A0 = c.S0;
        c.RA = 0x8012FC30;
        SoTN_main.rcos(c, m);
        c.V1 = 0x800B0000;
        c.V1 = mem.ReadU32(c.V1 + 0x920);
        c.V0 = (uint)((int)c.V0 >> 4);
        // The value rcos >> 4 times the radius, then >> 8, equals radius * rcos / 4096. For
        // example, rcos 4096 with radius 0x20 gives 256 * 0x20 >> 8 = 0x20. Only LO is used, so
        // the product must fit in 32 bits.
        long cosProduct = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)cosProduct;
        c.HI = (uint)(cosProduct >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.S3 = c.V0 + c.S4;
        c.RA = 0x8012FC54;
        SoTN_main.rsin(c, m);
        c.V1 = 0x800B0000;
        c.V1 = mem.ReadU32(c.V1 + 0x920);
        c.V0 = (uint)((int)c.V0 >> 4);
        long sinProduct = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)sinProduct;
        c.HI = (uint)(sinProduct >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.S1 = c.FP - c.V0;
        goto L17;
        L10: 
        c.S1 = c.A1 + 0x1B;
        // S7 = 0x800733DA + 0x2C = 0x80073406. Below, S7-0x1A, S7-0x2C, S7-0x28 and S7-0x26 reach
        // 0x800733EC, 0x800733DA, 0x800733DE and 0x800733E0.
        c.S7 = c.A0 + 0x2C;
        while (true)
        {
            // The loop exit depends on collision results, so interrupts are polled on each pass.
            Interrupts.Poll(c, m);
            c.V0 = 0x80080000;
            c.V0 = mem.ReadU16(c.V0 + 0x33EC);
            if (c.V0 != 0) 
            {
                c.S3 = c.S4 + c.S2;
            }
            else 
            {
                c.S3 = c.S4 + c.S2;
                c.S3 = c.S4 - c.S2;
            }
            // The probe x is S4 ± S2, with the sign set by facing. After a miss, S1 is restored
            // and S2 grows, so misses scan x offsets at one height. A rejected or non-matching hit
            // keeps the +2, so the next probe sits 2 further in y.
            c.S1 = c.S1 + 2;
            c.A0 = c.S3;
            c.A1 = c.S1;
            c.A2 = c.SP + 24;
            c.A3 = 0;
            c.RA = 0x8012FCAC;
            // The first result goes to SP+24. Its word at offset 24 (SP+48) is used below as a y
            // offset added to S1.
            CheckCollision(c, m);
            c.V0 = mem.ReadU32(c.SP + 24);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0) 
            {
                c.A0 = c.S3;
            }
            else 
            {
                c.A0 = c.S3;
                c.A2 = c.SP + 64;
                c.A1 = mem.ReadU32(c.SP + 48);
                c.A3 = 0;
                c.A1 = c.S1 + c.A1;
                c.A1 = c.A1 - 1;
                c.RA = 0x8012FCD8;
                // The second probe is at S1 + that offset - 1, with its result at SP+64; SP+88 is
                // its word at offset 24.
                CheckCollision(c, m);
                c.V1 = mem.ReadU32(c.SP + 64);
                c.V0 = c.V1 & 0x1;
                if (c.V0 != 0) 
                {
                    c.V1 = c.V1 & 0x8003;
                }
                else 
                {
                    c.V1 = c.V1 & 0x8003;
                    c.A0 = c.S4;
                    c.A1 = c.FP;
                    c.V0 = mem.ReadU32(c.SP + 48);
                    c.A2 = c.S3;
                    c.S1 = c.S1 + c.V0;
                    c.V0 = 0x800B0000;
                    c.V0 = mem.ReadU32(c.V0 + 0x920);
                    c.A3 = c.S1;
                    mem.WriteU32(c.SP + 16, c.V0);
                    c.RA = 0x8012FD14;
                    // func_8012F83C receives the pivot, the candidate point, and the radius on the
                    // stack. A zero return rejects the point and moves on to the next x offset.
                    func_8012F83C(c, m);
                    if (c.V0 == 0) 
                    {
                        goto L14;
                    }
                    // S5 is 1 when bit 0x8000 of the first result is clear. Otherwise S5 is 3 when
                    // bit 0x4000 is set with facing 0, or clear with facing set, and 2 in the
                    // other two cases.
                    c.V1 = mem.ReadU32(c.SP + 24);
                    c.V0 = c.V1 & 0x8000;
                    if (c.V0 == 0) 
                    {
                        c.S5 = 1;
                        goto L12;
                    }
                    c.S5 = 1;
                    c.V0 = 0x80080000;
                    c.V0 = mem.ReadU16(c.V0 + 0x33EC);
                    if (c.V0 == 0) 
                    {
                        c.S5 = 3;
                    }
                    else 
                    {
                        c.S5 = 3;
                        c.V0 = c.V1 & 0x4000;
                        if (c.V0 == 0) 
                        {
                            c.A0 = c.FP - c.S1;
                            goto L13;
                        }
                        c.A0 = c.FP - c.S1;
                        c.S5 = 2;
                        goto L13;
                    }
                    c.V0 = c.V1 & 0x4000;
                    goto L11;
                }
                // Only (flags & 0x8003) == 0x8001 accepts the second probe's hit; any other value
                // retries with S1 moved 2 further.
                c.V0 = 0x8001;
                if (c.V1 != c.V0) 
                {
                    c.A0 = c.S4;
                    continue;
                }
                c.A0 = c.S4;
                c.A1 = c.FP;
                c.A2 = c.S3;
                c.V0 = mem.ReadU32(c.SP + 88);
                c.V1 = mem.ReadU32(c.SP + 48);
                c.V0 = c.V0 - 1;
                c.V0 = c.V0 + c.V1;
                c.S1 = c.S1 + c.V0;
                c.V0 = 0x800B0000;
                c.V0 = mem.ReadU32(c.V0 + 0x920);
                c.A3 = c.S1;
                mem.WriteU32(c.SP + 16, c.V0);
                c.RA = 0x8012FD9C;
                func_8012F83C(c, m);
                if (c.V0 == 0) 
                {
                    goto L14;
                }
                c.V0 = 0x80080000;
                c.V0 = mem.ReadU16(c.V0 + 0x33EC);
                if (c.V0 == 0) 
                {
                    c.S5 = 3;
                }
                else 
                {
                    c.S5 = 3;
                    c.V0 = mem.ReadU32(c.SP + 24);
                    c.V0 = c.V0 & 0x4000;
                    if (c.V0 == 0) 
                    {
                        c.A0 = c.FP - c.S1;
                        goto L13;
                    }
                    c.A0 = c.FP - c.S1;
                    c.S5 = 2;
                    goto L13;
                }
                c.V0 = mem.ReadU32(c.SP + 24);
                c.V0 = c.V0 & 0x4000;
                L11: 
                if (c.V0 != 0) 
                {
                    c.A0 = c.FP - c.S1;
                    goto L13;
                }
                c.A0 = c.FP - c.S1;
                c.S5 = 2;
                L12: 
                c.A0 = c.FP - c.S1;
                L13: 
                c.A1 = c.S3 - c.S4;
                c.RA = 0x8012FDF8;
                // The angle from the pivot to the accepted point is ratan2(FP - S1, S3 - S4).
                SoTN_main.ratan2(c, m);
                c.S0 = c.V0;
                goto L17;
                L14: 
                c.S2 = c.S2 + 1;
                continue;
            }
            c.V0 = (uint)((int)c.S2 < 0x5 ? 1 : 0);
            if (c.V0 == 0) 
            {
                c.S1 = c.S1 - 2;
                break;
            }
            c.S1 = c.S1 - 2;
            c.S2 = c.S2 + 1;
        }
        // When the scan ends without an accepted point, the angle comes from bits 0xF000 of
        // 0x80072F20: 0xE000 gives 0x760, 0xD000 gives 0x6D2, 0xC000 gives 0x600, 0x8000 gives
        // 0xA00, 0x9000 gives 0x92E, 0xA000 gives 0x8A0, and anything else gives 0x800.
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU32(c.V0 + 0x2F20);
        c.V1 = c.V0 & 0xF000;
        c.V0 = 0xE000;
        if (c.V1 != c.V0) 
        {
            c.S0 = 0x800;
        }
        else 
        {
            c.S0 = 0x800;
            c.S0 = 0x760;
        }
        c.V0 = 0xD000;
        if (c.V1 != c.V0) 
        {
            c.V0 = 0xC000;
        }
        else 
        {
            c.V0 = 0xC000;
            c.S0 = 0x6D2;
        }
        if (c.V1 != c.V0) 
        {
            c.V0 = 0x8000;
        }
        else 
        {
            c.V0 = 0x8000;
            c.S0 = 0x600;
        }
        if (c.V1 != c.V0) 
        {
            c.V0 = 0x9000;
        }
        else 
        {
            c.V0 = 0x9000;
            c.S0 = 0xA00;
        }
        if (c.V1 != c.V0) 
        {
            c.V0 = 0xA000;
        }
        else 
        {
            c.V0 = 0xA000;
            c.S0 = 0x92E;
        }
        if (c.V1 == c.V0) 
        {
            c.S0 = 0x8A0;
        }
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU16(c.V0 + 0x33EC);
        if (c.V0 == 0) 
        {
            c.S5 = 0;
        }
        else 
        {
            c.S5 = 0;
            // Here a nonzero facing shifts the table angle by -0x800 instead of mirroring it.
            c.S0 = c.S0 - 0x800;
        }
        c.A0 = c.S0;
        c.RA = 0x8012FE9C;
        SoTN_main.rcos(c, m);
        c.V1 = 0x800B0000;
        c.V1 = mem.ReadU32(c.V1 + 0x920);
        c.V0 = (uint)((int)c.V0 >> 4);
        long cosProduct2 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)cosProduct2;
        c.HI = (uint)(cosProduct2 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.S3 = c.V0 + c.S4;
        c.RA = 0x8012FEC0;
        SoTN_main.rsin(c, m);
        c.V1 = 0x800B0000;
        c.V1 = mem.ReadU32(c.V1 + 0x920);
        c.V0 = (uint)((int)c.V0 >> 4);
        long sinProduct2 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)sinProduct2;
        c.HI = (uint)(sinProduct2 >> 32);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 8);
        c.S1 = c.FP - c.V0;
        // The push step runs only while S2 < 11, and only when pivot minus radius is at least 0
        // (facing 0) or pivot plus radius is at most 0x100 (facing set).
        c.V0 = (uint)((int)c.S2 < 0xB ? 1 : 0);
        if (c.V0 != 0) 
        {
            c.V0 = 0x80080000;
            c.V0 = mem.ReadU16(c.V0 + 0x33EC);
            if (c.V0 != 0) 
            {
                c.V0 = c.S4 + c.V1;
            }
            else 
            {
                c.V0 = c.S4 + c.V1;
                c.V0 = c.S4 - c.V1;
                if ((int)c.V0 >= 0) 
                {
                    goto L15;
                }
                goto L17;
            }
            c.V0 = (uint)((int)c.V0 < 0x101 ? 1 : 0);
            if (c.V0 == 0) 
            {
                goto L17;
            }
            L15: 
            c.V1 = mem.ReadU16(c.S7 + 0);
            c.V0 = 1;
            if (c.V1 == c.V0) 
            {
                c.V0 = 3;
            }
            else 
            {
                c.V0 = 3;
                if (c.V1 != c.V0) 
                {
                    goto L17;
                }
            }
            // This probes one unit past the radius on the facing side, at y + 0x17. If nothing is
            // hit, the speed at 0x800733E0 is set to -0x10000 (facing 0) or 0x10000, and
            // func_8012CB0C is called.
            c.V0 = mem.ReadU16(c.S7 - 0x1A);
            if (c.V0 != 0) 
            {
                c.A2 = c.SP + 24;
            }
            else 
            {
                c.A2 = c.SP + 24;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.S7 - 0x2C);
                c.V0 = 0x800B0000;
                c.V0 = mem.ReadU32(c.V0 + 0x920);
                c.A1 = (uint)(short)mem.ReadU16(c.S7 - 0x28);
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 - 1;
                c.A1 = c.A1 + 0x17;
                c.RA = 0x8012FF68;
                CheckCollision(c, m);
                c.V0 = mem.ReadU32(c.SP + 24);
                c.V0 = c.V0 & 0x1;
                if (c.V0 != 0) 
                {
                    c.V0 = 0xFFFF0000;
                    goto L17;
                }
                c.V0 = 0xFFFF0000;
                goto L16;
            }
            c.A3 = 0;
            c.A0 = (uint)(short)mem.ReadU16(c.S7 - 0x2C);
            c.V0 = 0x800B0000;
            c.V0 = mem.ReadU32(c.V0 + 0x920);
            c.A1 = (uint)(short)mem.ReadU16(c.S7 - 0x28);
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 + 1;
            c.A1 = c.A1 + 0x17;
            c.RA = 0x8012FFA8;
            CheckCollision(c, m);
            c.V0 = mem.ReadU32(c.SP + 24);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0) 
            {
                c.V0 = 0x10000;
                goto L17;
            }
            c.V0 = 0x10000;
            L16: 
            mem.WriteU32(c.S7 - 0x26, c.V0);
            c.RA = 0x8012FFC4;
            func_8012CB0C(c, m);
        }
        L17: 
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU16(c.V0 + 0x33EC);
        if (c.V0 == 0) 
        {
            c.V0 = 0x800B0000;
            c.V0 = mem.ReadU32(c.V0 + 0x920);
            c.V0 = c.S4 - c.V0;
            if ((int)c.V0 < 0) 
            {
                c.S3 = c.V0;
                c.S1 = c.FP;
                c.S0 = 0x800;
            }
            c.At = 0x80140000;
            mem.WriteU32(c.At - 0x7BD0, c.S0);
            c.V0 = c.S1 - 0x17;
        }
        else 
        {
            c.V0 = 0x800B0000;
            c.V0 = mem.ReadU32(c.V0 + 0x920);
            c.A0 = c.S4 + c.V0;
            c.V0 = (uint)((int)c.A0 < 0x101 ? 1 : 0);
            if (c.V0 != 0) 
            {
                c.V0 = 0x800;
            }
            else 
            {
                c.V0 = 0x800;
                c.S3 = c.A0;
                c.S1 = c.FP;
                c.S0 = 0;
            }
            // Storing 0x800 - S0 undoes the facing mirror, so 0x80138430 keeps the unmirrored
            // angle that the step handlers adjust.
            c.V0 = c.V0 - c.S0;
            c.At = 0x80140000;
            mem.WriteU32(c.At - 0x7BD0, c.V0);
            c.V0 = c.S1 - 0x17;
        }
        // Only the upper halfwords at +2 and +6 are computed here; the lower halfwords come from
        // 0x800733D8 and 0x800733DC. The y written is S1 - 0x17.
        mem.WriteU16(c.S6 + 0x2, (ushort)c.S3);
        mem.WriteU16(c.S6 + 0x6, (ushort)c.V0);
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU16(c.V0 + 0x33D8);
        mem.WriteU16(c.S6 + 0x0, (ushort)c.V0);
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU16(c.V0 + 0x33DC);
        mem.WriteU16(c.S6 + 0x4, (ushort)c.V0);
        c.V0 = 0x80140000;
        c.V0 = mem.ReadU32(c.V0 - 0x7BD0);
        c.V1 = 0x80080000;
        c.V1 = mem.ReadU8(c.V1 + 0x3484);
        c.A0 = 0x80080000;
        c.A0 = mem.ReadU16(c.A0 + 0x3406);
        // Masking keeps the stored angle in 0..0xFFF. For example, 0x800 - 0x900 = 0xFFFFFF00
        // becomes 0xF00.
        c.V0 = c.V0 & 0xFFF;
        c.At = 0x80140000;
        mem.WriteU32(c.At - 0x7BD0, c.V0);
        // The frame table index is the byte at 0x80073484 - 0xDE, except in step 1 with 0x800B0914
        // == 0. There S5 picks it: 2 gives 1, 1 gives 0, and 3 gives byte offset 0x10 (index 4,
        // already shifted). Any other S5 keeps the byte-based index.
        c.V0 = 1;
        if (c.A0 != c.V0) 
        {
            c.V1 = c.V1 - 0xDE;
        }
        else 
        {
            c.V1 = c.V1 - 0xDE;
            c.V0 = 0x800B0000;
            c.V0 = mem.ReadU32(c.V0 + 0x914);
            if (c.V0 != 0) 
            {
                c.V0 = 2;
            }
            else 
            {
                c.V0 = 2;
                if (c.S5 == c.V0) 
                {
                    c.V1 = 1;
                }
                if (c.S5 != c.A0) 
                {
                    c.V0 = 3;
                }
                else 
                {
                    c.V0 = 3;
                    c.V1 = 0;
                }
                if (c.S5 != c.V0) 
                {
                    c.V1 = c.V1 << 2;
                    goto L18;
                }
                c.V1 = c.V1 << 2;
                c.V1 = 0x10;
            }
        }
        c.V1 = c.V1 << 2;
        L18: 
        c.A1 = 0x80080000;
        c.A1 = c.A1 + 0x3428;
        c.V0 = mem.ReadU16(c.A1 + 0);
        c.At = 0x800B0000;
        c.At = c.At + c.V1;
        c.A0 = mem.ReadU32(c.At + 0x9F8);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.A0;
        // A frame value of 0xFFFF (-1) means the previous entry, at index - 1, is used instead.
        c.V0 = mem.ReadU16(c.V0 + 0x0);
        c.V1 = 0xFFFFFFFF;
        mem.WriteU16(c.S6 + 0x56, (ushort)c.V0);
        c.V0 = (uint)(int)((short)c.V0);
        if (c.V0 != c.V1) 
        {
            c.V1 = 0x20000;
        }
        else 
        {
            c.V1 = 0x20000;
            c.V0 = mem.ReadU16(c.A1 + 0x0);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = mem.ReadU16(c.V0 - 0x2);
            mem.WriteU16(c.S6 + 0x56, (ushort)c.V0);
        }
        c.V0 = 0x80080000;
        c.V0 = mem.ReadU32(c.V0 + 0x33E0);
        c.V1 = c.V1 | 0x8000;
        if ((int)c.V0 < 0) 
        {
            c.V0 = 0 - c.V0;
        }
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0) 
        {
            // A1 stays -1 unless the speed magnitude exceeds 0x28000 and the counter at 0x8003C8C4
            // is a multiple of six.
            c.A1 = 0xFFFFFFFF;
        }
        else 
        {
            c.A1 = 0xFFFFFFFF;
            c.V0 = 0xAAAA0000;
            c.A0 = 0x80040000;
            c.A0 = mem.ReadU32(c.A0 - 0x373C);
            c.V0 = c.V0 | 0xAAAB;
            // Multiplying by 0xAAAAAAAB and shifting the high word right by 2 gives A0 / 6, so
            // this checks A0 % 6 == 0. For example, A0 = 12 gives HI = 8, then 8 >> 2 = 2, and 2 *
            // 6 = 12, so it matches.
            ulong divProduct = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)divProduct;
            c.HI = (uint)(divProduct >> 32);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 2;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 1;
            if (c.A0 != c.V0) 
            {
                c.V0 = 0x66660000;
            }
            else 
            {
                c.V0 = 0x66660000;
                c.A0 = 0x80140000;
                c.A0 = mem.ReadU32(c.A0 - 0x7BC4);
                c.V0 = c.V0 | 0x6667;
                // A signed multiply by 0x66666667, the high word shifted right by 1, minus the
                // sign bit gives A0 / 5 truncated toward zero, and A1 becomes A0 % 5. For example,
                // A0 = 13 gives quotient 2 and A1 = 13 - 10 = 3. The counter at 0x8013843C is
                // post-incremented, so for nonnegative values A1 steps through 0..4.
                long modProduct = (long)(int)c.A0 * (long)(int)c.V0;
                c.LO = (uint)modProduct;
                c.HI = (uint)(modProduct >> 32);
                c.V0 = c.A0 + 1;
                c.V1 = (uint)((int)c.A0 >> 31);
                c.At = 0x80140000;
                mem.WriteU32(c.At - 0x7BC4, c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.A1 = c.V0 - c.V1;
                c.V0 = c.A1 << 2;
                c.V0 = c.V0 + c.A1;
                c.A1 = c.A0 - c.V0;
            }
        }
        c.V1 = 0x80080000;
        c.V1 = mem.ReadU32(c.V1 + 0x33E0);
        c.V0 = 0x30000;
        if ((int)c.V1 < 0) 
        {
            c.V1 = 0 - c.V1;
        }
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0) 
        {
            c.A2 = 0;
        }
        else 
        {
            // When the speed magnitude exceeds 0x30000, 0x810D is forced into 0x800733EE and
            // S6+0x16, and A2 = 1 is passed to func_8012F178.
            c.A2 = 0;
            c.A2 = 1;
            c.V0 = 0x810D;
            c.At = 0x80080000;
            mem.WriteU16(c.At + 0x33EE, (ushort)c.V0);
            mem.WriteU16(c.S6 + 0x16, (ushort)c.V0);
        }
        c.V0 = mem.ReadU32(c.S6 + 0x64);
        // S6+0x64 holds the index returned by AllocPrimitives. The shifts and adds give index * 52
        // (3v, then 12v, then 13v, then 52v), and adding 0x80086FEC addresses that record. For
        // example, index 2 gives 0x80087054.
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.A0 = c.A0 + c.V0;
        c.RA = 0x80130220;
        func_8012F178(c, m);
        c.V0 = 0x80080000;
        // S6+0x16 is reloaded from 0x800733EE after the call, so it ends up matching that
        // halfword.
        c.V0 = mem.ReadU16(c.V0 + 0x33EE);
        mem.WriteU16(c.S6 + 0x16, (ushort)c.V0);
        L19: 
        c.RA = mem.ReadU32(c.SP + 140);
        c.FP = mem.ReadU32(c.SP + 136);
        c.S7 = mem.ReadU32(c.SP + 132);
        c.S6 = mem.ReadU32(c.SP + 128);
        c.S5 = mem.ReadU32(c.SP + 124);
        c.S4 = mem.ReadU32(c.SP + 120);
        c.S3 = mem.ReadU32(c.SP + 116);
        c.S2 = mem.ReadU32(c.SP + 112);
        c.S1 = mem.ReadU32(c.SP + 108);
        c.S0 = mem.ReadU32(c.SP + 104);
        c.SP = c.SP + 0x90;
    }
#endif
}
