/*
 * Three update routines run against an emulated CPU register set (`CpuContext`) and emulated
 * memory (`PSMemory`), reading arguments from A0/A1 and results from V0 in the way MIPS calling
 * code does. `RNO2_EntitySoulStealOrb` and `RNO2_EntityEnemyBlood` take an entity address in A0
 * and branch on the u16 step at +44. Step 0 obtains a slot index through a function pointer read
 * from memory, destroys the entity if none is returned, and fills 52-byte records in a shared
 * array. Step 1 uses that slot index, kept at +100, to update the same records on each later call.
 * `func_801C1408_rno2` depends on registers and a stack frame already prepared by
 * `RNO2_EntitySoulStealOrb`.
 */
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno2
    {
        /// <summary>
        /// Runs one update of the entity in A0. When the u16 step at +44 is 0 it sets up the
        /// entity, when it is 1 it steers and redraws it, and for any other value it returns. A
        /// 32-byte stack frame holds S0, S1 and RA, which every path restores at L_8013B5A8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntitySoulStealOrb(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 32;
            a.WriteU32(c.SP + 20, c.S1);
            // S1 keeps the entity address for the whole method because A0 is reused as an argument
            // register for each call.
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44);
            if (c.V1 == 0) { c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                // V1 is set to 16 before the jump because L_8013B410 compares the step-1 counter
                // against V1.
                if (c.V1 == c.V0) { c.V1 = 16;
                    goto L_8013B410;
                }
                c.V1 = 16;
                goto L_8013B5A8;
            }
            // Calls the function pointer stored in memory with A0=4 and A1=1. The low 16 bits of
            // V0 are sign-extended into a slot index, and -1 sends control to the destroy path.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149323108;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S0 == c.V0) goto L_8013B4C8;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2140;
            c.RA = 2149323144;
            RNO2_InitializeEntity(c, m);
            c.A0 = c.S1;
            c.A1 = 2147942400;
            c.A1 = c.A1 + 13272;
            // Shift-and-add computes S0*52 (3S, 12S, 13S, 52S), so slot 2 gives 104. Records are
            // 52 bytes apart, and base+28702 is field 50 of a record whose start is base+28652,
            // the address step 1 uses.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 8;
            c.At = 2148007936;
            c.At = c.At + c.V0;
            a.WriteU16(c.At + 28702, (ushort)c.V1);
            // Sets bit 0x800000 in the u32 flags at +52 and leaves the other bits unchanged.
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            // Keeps the slot index at +100 so that step 1 can find the same record again.
            a.WriteU32(c.S1 + 100, c.S0);
            a.WriteU16(c.S1 + 84, (ushort)0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52, c.V0);
            c.RA = 2149323220;
            // A0 is this entity and A1 is the entity at 0x80070000+13272. That entity's x is the
            // u16 at 13274, its field +2.
            RNO2_GetAngleBetweenEntities(c, m);
            c.S0 = c.V0;
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 6);
            c.A0 = 2147942400;
            c.A0 = (uint)(short)a.ReadU16(c.A0 + 13274);
            // A2 = (y at +6 < 113). If this entity's x is left of the other entity's x, A1 = A2;
            // otherwise A1 is its inverse. For example, x left of the target with y=100 gives 1,
            // which selects the subtract branch.
            c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 2);
            c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            if (c.V1 == 0) { c.A1 = c.A2 ^ 1;
            }
            else
            {
                c.A1 = c.A2 ^ 1;
                c.A1 = c.A2;
            }
            c.V0 = c.A1 & 0xFFFF;
            // Random low 3 bits, doubled into a byte offset, pick one of eight u16 table values.
            // That value is subtracted from or added to the angle, and the result becomes the
            // starting heading at +124.
            if (c.V0 != 0) { c.RA = 2149323284;
                Random_rno2(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 6488);
                c.V0 = c.S0 - c.V0;
            }
            else
            {
                c.RA = 2149323320;
                Random_rno2(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 6488);
                c.V0 = c.V0 + c.S0;
            }
            a.WriteU16(c.S1 + 124, (ushort)c.V0);
            // Speed at +128 starts at 1024, the turn value at +126 starts at 0, and +60 is
            // cleared.
            c.V0 = 1024;
            a.WriteU16(c.S1 + 128, (ushort)c.V0);
            a.WriteU16(c.S1 + 126, (ushort)0);
            a.WriteU16(c.S1 + 60, (ushort)0);
            goto L_8013B5A8;
            // Step 1 increments the counter at +130. +60 is set to 1 only on the call where the
            // sign-extended counter equals 16 exactly.
            L_8013B410:
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) { c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                a.WriteU16(c.S1 + 60, (ushort)c.V0);
            }
            // A nonzero byte at +72 ends the orb. If the global u16 at 0x80070000+12150 is 0, it
            // is set to 1 and 12152 is set to 8. Either way, control falls through into
            // DestroyEntity_rno2.
            c.V0 = a.ReadU8(c.S1 + 72);
            if (c.V0 == 0) goto L_8013B474;
            c.V1 = 2147942400;
            c.V1 = c.V1 + 12150;
            c.V0 = a.ReadU16(c.V1);
            if (c.V0 != 0) { c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                a.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = 8;
                c.At = 2147942400;
                a.WriteU16(c.At + 12152, (ushort)c.V0);
            }
            // Destroy path, also reached from step 0 when no slot was returned.
            L_8013B4C8:
            c.A0 = c.S1;
            c.RA = 2149323472;
            DestroyEntity_rno2(c, m);
            goto L_8013B5A8;
            // While the signed u16 at +26 is below 256, +28 grows by 16 and both +26 and +28 take
            // the new value. For example, +28=240 gives 256 in both, and the growth stops on the
            // next call.
            L_8013B474:
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 26);
            c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
            if (c.V0 != 0) { c.V0 = a.ReadU16(c.S1 + 28);
                c.V0 = c.V0 + 16;
                a.WriteU16(c.S1 + 28, (ushort)c.V0);
                a.WriteU16(c.S1 + 26, (ushort)c.V0);
            }
            // +126 rises by 2 until it is at least 512, and +128 rises by 4 until it is at least
            // 2048. Starting from 0 and 1024, each ramp takes 256 calls.
            c.V0 = a.ReadU16(c.S1 + 126);
            c.V0 = (uint)(c.V0 < 512 ? 1 : 0);
            if (c.V0 != 0) { c.V0 = a.ReadU16(c.S1 + 126);
                c.V0 = c.V0 + 2;
                a.WriteU16(c.S1 + 126, (ushort)c.V0);
            }
            c.V0 = a.ReadU16(c.S1 + 128);
            c.V0 = (uint)(c.V0 < 2048 ? 1 : 0);
            if (c.V0 != 0) { c.V0 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 4;
                a.WriteU16(c.S1 + 128, (ushort)c.V0);
            }
            c.A1 = 2147942400;
            c.A1 = c.A1 + 13272;
            c.A0 = c.S1;
            c.RA = 2149323608;
            // The target angle is recomputed each call. RNO2_GetNormalizedAngle receives +126 in
            // A0, the current heading in A1 and the target angle in A2, and its result replaces
            // the heading at +124.
            RNO2_GetAngleBetweenEntities(c, m);
            c.A0 = a.ReadU16(c.S1 + 126);
            c.A1 = a.ReadU16(c.S1 + 124);
            c.A2 = c.V0 & 0xFFFF;
            c.RA = 2149323624;
            RNO2_GetNormalizedAngle(c, m);
            c.A1 = a.ReadU16(c.S1 + 128);
            c.A0 = c.V0 & 0xFFFF;
            a.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.RA = 2149323640;
            // RNO2_UnkEntityFunc0 receives the new heading in A0 and the speed at +128 in A1.
            // func_801BA4BC is then called with the entity.
            RNO2_UnkEntityFunc0(c, m);
            c.A0 = c.S1;
            c.RA = 2149323648;
            func_801BA4BC(c, m);
            // RNO2_AnimateEntity receives table address 0x80180000+6600 in A0 and the entity in
            // A1. S0 is set to the record start (base+28652+52*slot) before the call and survives
            // it because S0 is callee-saved.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 6600;
            c.V1 = a.ReadU32(c.S1 + 100);
            c.A1 = c.S1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.RA = 2149323700;
            RNO2_AnimateEntity(c, m);
            // Record fields 26 and 14 receive the fixed values 24 and 404 on every step-1 call.
            c.V0 = 24;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 404;
            a.WriteU16(c.S0 + 14, (ushort)c.V0);
            // The u16 at +86 selects a 16-byte entry: (n*8-8)*2 bytes past table 6504. A value of
            // 1 maps to the first entry, and 3 maps to offset 32.
            c.V0 = a.ReadU16(c.S1 + 86);
            c.V1 = 2149056512;
            c.V1 = c.V1 + 6504;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 8;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            // Four (x,y) pairs are built. x = entity x + first u16 goes to 8 and 32, and y =
            // entity y + second u16 goes to 10 and 22. x plus the third u16 goes to 20 and 44, and
            // y plus the fourth goes to 34 and 46, forming a rectangle.
            c.V1 = a.ReadU16(c.S1 + 2);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 32, (ushort)c.V1);
            a.WriteU16(c.S0 + 8, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S1 + 6);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 22, (ushort)c.V1);
            a.WriteU16(c.S0 + 10, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 8);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 44, (ushort)c.V1);
            a.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 10);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 46, (ushort)c.V1);
            a.WriteU16(c.S0 + 34, (ushort)c.V1);
            // The entry's next four bytes are read at offsets 8, 10, 12 and 14. The first goes to
            // record bytes 12 and 36, the second to 13 and 25, the third to 24 and 48, and the
            // fourth to 37 and 49.
            c.V1 = a.ReadU8(c.V0);
            c.V0 = c.V0 + 2;
            a.WriteU8(c.S0 + 36, (byte)c.V1);
            a.WriteU8(c.S0 + 12, (byte)c.V1);
            c.V1 = a.ReadU8(c.V0);
            c.V0 = c.V0 + 2;
            a.WriteU8(c.S0 + 25, (byte)c.V1);
            a.WriteU8(c.S0 + 13, (byte)c.V1);
            c.V1 = a.ReadU8(c.V0);
            a.WriteU8(c.S0 + 48, (byte)c.V1);
            a.WriteU8(c.S0 + 24, (byte)c.V1);
            c.V0 = a.ReadU8(c.V0 + 2);
            a.WriteU8(c.S0 + 49, (byte)c.V0);
            a.WriteU8(c.S0 + 37, (byte)c.V0);
            // The entity's u16 at +36 is copied into record field 38. Field 50, which step 0 set
            // to 8, is cleared.
            c.V0 = a.ReadU16(c.S1 + 36);
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            a.WriteU16(c.S0 + 50, (ushort)0);
            L_8013B5A8:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Performs the same stores as the end of RNO2_EntitySoulStealOrb from the second corner's
        /// y onward, then pops the same 32-byte frame. It sets up no frame of its own. On entry, V1
        /// must hold the entity y, A0 the second table u16, V0 the address of the third table u16,
        /// S0 the record and S1 the entity, with RA, S1 and S0 saved at SP+24, +20 and +16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C1408_rno2(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 22, (ushort)c.V1);
            a.WriteU16(c.S0 + 10, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 8);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 44, (ushort)c.V1);
            a.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S0 + 10);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 46, (ushort)c.V1);
            a.WriteU16(c.S0 + 34, (ushort)c.V1);
            c.V1 = a.ReadU8(c.V0);
            c.V0 = c.V0 + 2;
            a.WriteU8(c.S0 + 36, (byte)c.V1);
            a.WriteU8(c.S0 + 12, (byte)c.V1);
            c.V1 = a.ReadU8(c.V0);
            c.V0 = c.V0 + 2;
            a.WriteU8(c.S0 + 25, (byte)c.V1);
            a.WriteU8(c.S0 + 13, (byte)c.V1);
            c.V1 = a.ReadU8(c.V0);
            a.WriteU8(c.S0 + 48, (byte)c.V1);
            a.WriteU8(c.S0 + 24, (byte)c.V1);
            c.V0 = a.ReadU8(c.V0 + 2);
            a.WriteU8(c.S0 + 49, (byte)c.V0);
            a.WriteU8(c.S0 + 37, (byte)c.V0);
            c.V0 = a.ReadU16(c.S1 + 36);
            a.WriteU16(c.S0 + 38, (ushort)c.V0);
            a.WriteU16(c.S0 + 50, (ushort)0);
            // Restores the caller's RA, S1 and S0 from the frame the entry registers describe,
            // then releases its 32 bytes.
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Runs one update of the blood entity in A0. Step 0 at +44 spawns 12 particles in
        /// consecutive 52-byte records. Step 1 counts down the lifetime at +124, moves the entity
        /// and advances every particle. Any other step returns. A 40-byte frame saves S0–S4 and RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO2_EntityEnemyBlood(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP -= 40;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 36, c.RA);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44);
            if (c.V1 == 0) { c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 != c.V0) goto L_8013C51C;
                goto L_8013BD0C;
            }
            // Calls the function pointer from memory with A0=17 and A1=12. A sign-extended result
            // of -1 means no slot and destroys the entity.
            c.A0 = 17;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14368);
            c.A1 = 12;
            c.RA = 2149324036;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S2 == c.V0) goto L_8013BB90;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2140;
            // S3 holds the angle offset: 768 for the first particle, dropping by 64 for each one.
            c.S3 = 768;
            c.RA = 2149324072;
            RNO2_InitializeEntity(c, m);
            // S0 points at field 50 of the first record, so the loop writes other fields at
            // negative offsets. For example, S0-42 is record+8 and S0-34 is record+16.
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28702;
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            a.WriteU32(c.S1 + 100, c.S2);
            c.S2 = 12;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            // S4 holds the u16 at +48 and chooses the spray direction. It is kept in a
            // callee-saved register so it survives the calls.
            c.S4 = a.ReadU16(c.S1 + 48);
            // Lifetime 48 goes to +124. +60 is set to 1, byte +71 to 8, byte +70 to 0, +36 to 192,
            // and flag bit 0x800000 is set at +52.
            c.V0 = 1;
            a.WriteU16(c.S1 + 60, (ushort)c.V0);
            c.V0 = 48;
            a.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = 8;
            a.WriteU8(c.S1 + 71, (byte)c.V0);
            c.V0 = 192;
            a.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            a.WriteU16(c.S1 + 84, (ushort)0);
            a.WriteU8(c.S1 + 70, (byte)0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52, c.V0);
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.RA = 2149324180;
                // Particle x = entity x + (rand&7) - 5, a range of -5 to +2. y is formed the same
                // way from a second random draw.
                Random_rno2(c, m);
                c.V0 = c.V0 & 7;
                c.V1 = a.ReadU16(c.S1 + 2);
                c.V0 = c.V0 - 5;
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.S0 - 42, (ushort)c.V1);
                c.RA = 2149324204;
                Random_rno2(c, m);
                c.V1 = 4;
                c.V0 = c.V0 & 7;
                c.A0 = a.ReadU16(c.S1 + 6);
                c.V0 = c.V0 - 5;
                // Clears the u32 accumulators at record+16 and +20, and sets bytes 12 and 13 to 4.
                a.WriteU32(c.S0 - 34, 0);
                a.WriteU32(c.S0 - 30, 0);
                a.WriteU8(c.S0 - 38, (byte)c.V1);
                a.WriteU8(c.S0 - 37, (byte)c.V1);
                c.A0 = c.A0 + c.V0;
                // When S4 is nonzero the angle is S3+3264, running from 4032 down to 3328. When S4
                // is zero it is 2880-S3, running from 2112 up to 2816. Both arms draw a random
                // value, whose low 4 bits times 16 plus 384 give a speed of 384 to 624.
                if (c.S4 == 0) { a.WriteU16(c.S0 - 40, (ushort)c.A0);
                }
                else
                {
                    a.WriteU16(c.S0 - 40, (ushort)c.A0);
                    c.RA = 2149324256;
                    Random_rno2(c, m);
                    c.A0 = c.S3 + 3264;
                    goto L_8013BC84;
                }
                c.RA = 2149324272;
                Random_rno2(c, m);
                c.A0 = 2880;
                c.A0 = c.A0 - c.S3;
                L_8013BC84:
                c.V0 = c.V0 & 15;
                c.V0 = c.V0 << 4;
                c.A1 = c.V0 + 384;
                c.RA = 2149324296;
                RNO2_UnkEntityFunc0(c, m);
                // After RNO2_UnkEntityFunc0, the entity's u32s at +8 and +12 are copied into
                // record+24 and +28.
                c.V0 = a.ReadU32(c.S1 + 8);
                a.WriteU32(c.S0 - 26, c.V0);
                c.V0 = a.ReadU32(c.S1 + 12);
                c.A0 = a.ReadU32(c.S0 - 26);
                // A negative x value gets 63 added so that the later >>6 rounds toward zero. For
                // example, -100 becomes -37, and -37>>6 is -1 rather than -2.
                if ((int)c.A0 >= 0)
                {
                    a.WriteU32(c.S0 - 22, c.V0);
                }
                else
                {
                    a.WriteU32(c.S0 - 22, c.V0);
                    c.A0 = c.A0 + 63;
                }
                // Taking the high word of a multiply by 0x2AAAAAAB, shifting it right 3 and
                // subtracting the sign bit divides by 48 toward zero. With y=480 this gives 10, so
                // record+44 = 3072-10 = 3062, while record+40 = -(x/64).
                c.V0 = 715784192;
                c.V1 = a.ReadU32(c.S0 - 22);
                c.V0 = c.V0 | 43691;
                long b = (long)(int)c.V1 * (long)(int)c.V0; c.LO = (uint)b; c.HI = (uint)(b >> 32);
                // S3 is decreased only after this particle's angle has been used, and S2 counts
                // the particles left.
                c.S3 = c.S3 - 64;
                c.S2 = c.S2 - 1;
                c.V0 = (uint)((int)c.A0 >> 6);
                c.V0 = 0 - c.V0;
                c.V1 = (uint)((int)c.V1 >> 31);
                a.WriteU32(c.S0 - 10, c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = c.V0 - c.V1;
                c.V0 = 0 - c.V0;
                c.V0 = c.V0 + 3072;
                a.WriteU32(c.S0 - 6, c.V0);
                c.RA = 2149324400;
                // A countdown of 7 to 14 is stored in record+32, with the same value kept at +34
                // for reloading.
                Random_rno2(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 + 7;
                a.WriteU16(c.S0 - 16, (ushort)c.V0);
                a.WriteU16(c.S0 - 18, (ushort)c.V0);
                c.V0 = 128;
                a.WriteU8(c.S0 - 46, (byte)c.V0);
                c.V0 = 16;
                a.WriteU8(c.S0 - 44, (byte)c.V0);
                a.WriteU8(c.S0 - 45, (byte)0);
                c.V1 = a.ReadU16(c.S1 + 36);
                c.V0 = 2;
                a.WriteU16(c.S0, (ushort)c.V0);
                // S2 reaches 0 after the 12th pass. The pointer is advanced only when another pass
                // follows.
                if (c.S2 == 0) { a.WriteU16(c.S0 - 12, (ushort)c.V1);
                    break;
                }
                a.WriteU16(c.S0 - 12, (ushort)c.V1);
                c.S0 = c.S0 + 52;
            }
            // After spawning, the entity's +8 becomes 81920 with +128 = -512 when S4 is nonzero,
            // or -81920 with +128 = 512 when S4 is zero. +12 is cleared.
            if (c.S4 == 0) { c.V0 = 65536;
            }
            else
            {
                c.V0 = 65536;
                c.V0 = c.V0 | 16384;
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 4294966784;
                goto L_8013BCF4;
            }
            c.V0 = 4294836224;
            c.V0 = c.V0 | 49152;
            a.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 512;
            L_8013BCF4:
            a.WriteU32(c.S1 + 128, c.V0);
            a.WriteU32(c.S1 + 12, 0);
            goto L_8013C51C;
            // Each step-1 call decrements the lifetime at +124. Starting from 48, the 48th call
            // reaches 0 and destroys the entity.
            L_8013BD0C:
            c.V0 = a.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 124, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0) goto L_8013BD38;
            L_8013BB90:
            c.A0 = c.S1;
            c.RA = 2149324552;
            DestroyEntity_rno2(c, m);
            goto L_8013C51C;
            // With +60 set, the state of bit 0x2000000 of the global u32 at 0x80070000+12076
            // decides the path. When the bit is clear, +60 is cleared at the end of this block and
            // nothing moves.
            L_8013BD38:
            c.V0 = a.ReadU16(c.S1 + 60);
            if (c.V0 == 0) { c.V1 = 33554432;
            }
            else
            {
                c.V1 = 33554432;
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 12076);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) { c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    // Adds +128 to +8, calls func_801BA4BC, and then takes |old x - new x| from
                    // +2, using a 16-bit sign test.
                    c.V0 = a.ReadU32(c.S1 + 8);
                    c.V1 = a.ReadU32(c.S1 + 128);
                    c.S0 = a.ReadU16(c.S1 + 2);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.RA = 2149324624;
                    func_801BA4BC(c, m);
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.V1 = c.S0 - c.V0;
                    c.V0 = c.V1 << 16;
                    if ((int)c.V0 >= 0) { c.S0 = c.V1;
                    }
                    else
                    {
                        c.S0 = c.V1;
                        c.S0 = 0 - c.V1;
                    }
                    // While the lifetime is 17 or more, the distance moved adds to +126, with byte
                    // +70 = total/2 and byte +71 = total/4+8. For example, a total of 40 gives 20
                    // and 18. Below 17, +60 is cleared instead.
                    c.V0 = a.ReadU16(c.S1 + 124);
                    c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
                    if (c.V0 == 0) { c.V0 = a.ReadU16(c.S1 + 126);
                        c.V0 = c.S0 + c.V0;
                        a.WriteU16(c.S1 + 126, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 126);
                        c.V1 = a.ReadU16(c.S1 + 126);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 >> 2;
                        c.V1 = c.V1 + 8;
                        a.WriteU8(c.S1 + 70, (byte)c.V0);
                        a.WriteU8(c.S1 + 71, (byte)c.V1);
                    }
                    else
                    {
                        a.WriteU16(c.S1 + 60, (ushort)0);
                    }
                    // When byte +72 is nonzero, a zero global u16 at 12150 is set to 1 and 12152
                    // is set to 8. The function pointer is then called with 60 and 4, and a
                    // nonzero result doubles 12152 to 16. The u32 at 12080 increments in either
                    // case. When +72 is zero, the jump skips the clearing of +60.
                    c.V0 = a.ReadU8(c.S1 + 72);
                    if (c.V0 == 0) goto L_8013C408;
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 12150;
                    c.V0 = a.ReadU16(c.V1);
                    if (c.V0 != 0) { c.A0 = 60;
                    }
                    else
                    {
                        c.A0 = 60;
                        c.V0 = 1;
                        a.WriteU16(c.V1, (ushort)c.V0);
                        c.V1 = 2147745792;
                        c.V1 = a.ReadU32(c.V1 - 14236);
                        c.V0 = 8;
                        c.At = 2147942400;
                        a.WriteU16(c.At + 12152, (ushort)c.V0);
                        c.A1 = 4;
                        c.RA = 2149324800;
                        Dispatcher.Call(c, m, c.V1);
                        if (c.V0 != 0) { c.V0 = 2147942400;
                            c.V0 = a.ReadU16(c.V0 + 12152);
                            c.V0 = c.V0 << 1;
                            c.At = 2147942400;
                            a.WriteU16(c.At + 12152, (ushort)c.V0);
                        }
                    }
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 12080;
                    c.V0 = a.ReadU32(c.V1);
                    c.V0 = c.V0 + 1;
                    a.WriteU32(c.V1, c.V0);
                }
                a.WriteU16(c.S1 + 60, (ushort)0);
            }
            L_8013C408:
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28684;
            c.V1 = a.ReadU32(c.S1 + 100);
            c.S2 = 12;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The integer x and y at +8 and +10 are written into +18 and +22, the upper halves
                // of the accumulators at +16 and +20. Velocity at +24/+28 gains acceleration from
                // +40/+44, the accumulators gain velocity, and +8/+10 take the new upper halves
                // back, so fractions carry over. For example, x=100 with velocity 0x18000 becomes
                // 101 with a half left over.
                c.V0 = a.ReadU16(c.A2 - 24);
                c.V1 = a.ReadU16(c.A2 - 22);
                c.A0 = a.ReadU32(c.A2 + 8);
                c.A1 = a.ReadU32(c.A2 + 12);
                a.WriteU16(c.A2 - 14, (ushort)c.V0);
                c.V0 = a.ReadU32(c.A2 - 8);
                a.WriteU16(c.A2 - 10, (ushort)c.V1);
                c.V1 = a.ReadU32(c.A2 - 4);
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.A2 - 8, c.V0);
                c.V0 = a.ReadU32(c.A2 - 16);
                c.A0 = a.ReadU32(c.A2 - 8);
                c.V1 = c.V1 + c.A1;
                a.WriteU32(c.A2 - 4, c.V1);
                c.V1 = a.ReadU32(c.A2 - 12);
                c.A1 = a.ReadU32(c.A2 - 4);
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.A2 - 16, c.V0);
                c.A0 = a.ReadU16(c.A2 - 14);
                c.V0 = a.ReadU16(c.A2 + 0);
                c.V1 = c.V1 + c.A1;
                a.WriteU32(c.A2 - 12, c.V1);
                c.V1 = a.ReadU16(c.A2 - 10);
                // The countdown at +32 drops by one each call. At 0, if byte +12 is nonzero, bytes
                // +12 and +13 each drop by 1, x and y step +1 whenever +12 becomes even, and +32
                // reloads from +34. Starting from 4, +12 goes 3, 2, 1, 0, giving two steps.
                c.V0 = c.V0 - 1;
                a.WriteU16(c.A2 + 0, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                a.WriteU16(c.A2 - 24, (ushort)c.A0);
                if (c.V0 != 0) { a.WriteU16(c.A2 - 22, (ushort)c.V1);
                }
                else
                {
                    a.WriteU16(c.A2 - 22, (ushort)c.V1);
                    c.V0 = a.ReadU8(c.A2 - 20);
                    if (c.V0 != 0) { c.V0 = a.ReadU8(c.A2 - 19);
                        c.V1 = a.ReadU8(c.A2 - 20);
                        c.V0 = c.V0 - 1;
                        c.V1 = c.V1 + 255;
                        a.WriteU8(c.A2 - 20, (byte)c.V1);
                        c.V1 = c.V1 & 1;
                        if (c.V1 != 0) { a.WriteU8(c.A2 - 19, (byte)c.V0);
                        }
                        else
                        {
                            a.WriteU8(c.A2 - 19, (byte)c.V0);
                            c.V0 = a.ReadU16(c.A2 - 24);
                            c.V1 = a.ReadU16(c.A2 - 22);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            a.WriteU16(c.A2 - 24, (ushort)c.V0);
                            a.WriteU16(c.A2 - 22, (ushort)c.V1);
                        }
                        c.V0 = a.ReadU16(c.A2 + 2);
                        a.WriteU16(c.A2 + 0, (ushort)c.V0);
                    }
                }
                // The loop runs once for each of the 12 records filled in step 0.
                c.S2 = c.S2 - 1;
                if (c.S2 == 0) break;
                c.A2 = c.A2 + 52;
            }
            c.A2 = c.A2 + 52;
            // Restores RA and S0–S4 from the frame and releases its 40 bytes on every path.
            L_8013C51C:
            c.RA = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
    }
}
