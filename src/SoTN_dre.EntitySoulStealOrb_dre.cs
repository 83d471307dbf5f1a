/*
 * Three per-frame entity update routines that work through emulated registers (CpuContext) and
 * memory (PSMemory). Each takes an entity address in A0, keeps it in a saved register, and reads
 * the u16 step at entity offset 44. The first two run setup on step 0 and their running state on
 * step 1; the third only checks for step 0. EntitySoulStealOrb_dre and EntityEnemyBlood_dre get a
 * slot index during setup from a routine reached through a fixed pointer and store it at entity
 * offset 100. In later frames they find a 52-byte record in a shared array by multiplying that
 * index by 52. Both also touch the same pair of global u16 values when entity byte 72 is nonzero,
 * and EntityRoomForeground_dre copies fields from a 20-byte table entry during setup and animates
 * the entity on every call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled {
    public static partial class SoTN_dre {
        /// <summary>
        /// On setup the orb reserves one 52-byte record and picks a start heading bent randomly to
        /// one side of a second entity at a fixed address. On each running frame it turns toward
        /// that entity, speeds up, moves, and rebuilds its record's corner points from a table row
        /// chosen by offset 86. A nonzero byte 72 destroys it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySoulStealOrb_dre(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // Opens a 32-byte frame on the emulated stack holding S1, S0 and RA. The shared block
            // at the end reloads them, so every exit path returns with them unchanged, including
            // the destroy path.
            c.SP = (uint)(c.SP - 32);
            mem.WriteU32((uint)(c.SP + 20), c.S1);
            // The entity address is kept in S1 because A0 is reused as an argument for every call
            // below; the code relies on S1 still holding it after each call.
            c.S1 = c.A0;
            mem.WriteU32((uint)(c.SP + 24), c.RA);
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            // Step 0 falls through to setup, step 1 jumps to the running state, and any other step
            // returns at once. V1 is preloaded with 16, the frame count tested in step 1.
            c.V1 = mem.ReadU16(c.S1 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V1 = 16;
                    goto L_8015280C;
                }
                c.V1 = 16;
                goto L_80152934;
            }
            // Calls the routine whose pointer is stored at a fixed address, with 4 and 1. Its
            // result is sign-extended from 16 bits; -1 sends the entity to the destroy path, and
            // any other value is the record slot.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
            c.A1 = 1;
            c.RA = 2149192708;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.S0 == c.V0) {
                goto L_8015291C;
            }
            // InitializeEntity gets the address of an init table in A0, not the entity.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1124;
            c.RA = 2149192744;
            InitializeEntity_dre(c, m);
            c.A0 = c.S1;
            // A1 points at a second entity block at a fixed address. The same block's u16 at
            // offset 2 is read below through that address plus 2 (13274).
            c.A1 = 2147942400;
            c.A1 = c.A1 + 13272;
            // Computes S0 times 52 with shifts and adds: ((S0*2+S0)*4+S0)*4, so slot 3 gives 156.
            // The write of 8 lands at offset 50 of the reserved record, because 28702 is the
            // record base 28652 used later plus 50.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 8;
            c.At = 2148007936;
            c.At = (uint)(c.At + c.V0);
            mem.WriteU16((uint)(c.At + 28702), (ushort)c.V1);
            // Sets bit 0x800000 in the flag word at offset 52. Keeps the slot at offset 100 for
            // step 1 and clears offset 84.
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            mem.WriteU32((uint)(c.S1 + 100), c.S0);
            mem.WriteU16((uint)(c.S1 + 84), (ushort)(0));
            c.V0 = c.V0 | c.V1;
            mem.WriteU32((uint)(c.S1 + 52), c.V0);
            c.RA = 2149192820;
            // The angle from this entity toward the second entity becomes the base heading, held
            // in S0.
            GetAngleBetweenEntities_dre(c, m);
            c.S0 = c.V0;
            // A1 becomes (own offset 2 below the other's offset 2) ? (own offset 6 < 113) : !(own
            // offset 6 < 113), all compared as signed 16-bit values. Example: own 50, other 80 and
            // own offset 6 at 200 give A1 = 0, so the table value is added.
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 6);
            c.A0 = 2147942400;
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.A0 + 13274));
            c.A2 = (int)c.V1 < (int)113 ? 1U : 0U;
            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 2);
            c.V1 = (int)c.V1 < (int)c.A0 ? 1U : 0U;
            if (c.V1 == 0) {
                c.A1 = c.A2 ^ 1;
            } else {
                c.A1 = c.A2 ^ 1;
                c.A1 = c.A2;
            }
            c.V0 = c.A1 & 65535;
            // Random & 7, doubled, indexes an eight-entry u16 table. That entry is subtracted from
            // or added to the heading, bending the start direction to one side.
            if (c.V0 != 0) {
                c.RA = 2149192884;
                Random_dre(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                c.V0 = mem.ReadU16((uint)(c.At + 5004));
                c.V0 = c.S0 - c.V0;
            } else {
                c.RA = 2149192920;
                Random_dre(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                c.V0 = mem.ReadU16((uint)(c.At + 5004));
                c.V0 = c.V0 + c.S0;
            }
            // Offset 124 is the heading, 126 a turn rate starting at 0 and 128 a speed starting at
            // 1024. Offset 60 is cleared here and set later in step 1.
            mem.WriteU16((uint)(c.S1 + 124), (ushort)(c.V0));
            c.V0 = 1024;
            mem.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
            mem.WriteU16((uint)(c.S1 + 126), (ushort)(0));
            mem.WriteU16((uint)(c.S1 + 60), (ushort)(0));
            goto L_80152934;
        // Counts running frames in offset 130. When the sign-extended count equals exactly 16,
        // offset 60 is set to 1; later frames never clear it here.
        L_8015280C:;
            c.V0 = mem.ReadU16(c.S1 + 130);
            c.V0 = c.V0 + 1;
            mem.WriteU16((uint)(c.S1 + 130), (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if (c.V0 != c.V1) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                mem.WriteU16((uint)(c.S1 + 60), (ushort)(c.V0));
            }
            // A nonzero byte at offset 72 ends the orb. If the global u16 at the fixed address is
            // still 0, it is set to 1 and the u16 after it to 8. In either case the entity is
            // destroyed instead of moving.
            c.V0 = mem.ReadU8((uint)(c.S1 + 72));
            if (c.V0 == 0) {
                goto L_801528E0;
            }
            c.V1 = 2147942400;
            c.V1 = c.V1 + 12150;
            c.V0 = mem.ReadU16(c.V1);
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                mem.WriteU16((uint)(c.V1), (ushort)(c.V0));
                c.V0 = 8;
                c.At = 2147942400;
                mem.WriteU16((uint)(c.At + 12152), (ushort)(c.V0));
            }
        // Shared destroy exit, used both by a failed slot request in setup and by the offset-72
        // case.
        L_8015291C:;
            c.A0 = c.S1;
            c.RA = 2149193072;
            DestroyEntity_dre(c, m);
            goto L_80152934;
        // While the signed value at offset 26 is under 256, offset 28 grows by 16 and both 26 and
        // 28 take that new value. For example, 240 becomes 256, and the growth then stops.
        L_801528E0:;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26);
            c.V0 = (int)c.V0 < (int)256 ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S1 + 28);
                c.V0 = c.V0 + 16;
                mem.WriteU16((uint)(c.S1 + 28), (ushort)(c.V0));
                mem.WriteU16((uint)(c.S1 + 26), (ushort)(c.V0));
            }
            // The turn rate at 126 rises by 2 up to 512, and the speed at 128 by 4 up to 2048.
            // Each limit is checked before adding, and both start at multiples of their step, so
            // they stop exactly at those limits.
            c.V0 = mem.ReadU16(c.S1 + 126);
            c.V0 = c.V0 < 512 ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S1 + 126);
                c.V0 = c.V0 + 2;
                mem.WriteU16((uint)(c.S1 + 126), (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S1 + 128);
            c.V0 = c.V0 < 2048 ? 1U : 0U;
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 4;
                mem.WriteU16((uint)(c.S1 + 128), (ushort)(c.V0));
            }
            // Re-aims every frame. GetNormalizedAngle gets the turn rate in A0, the current
            // heading in A1 and the fresh angle to the second entity in A2, and its result
            // replaces the heading at 124.
            c.A1 = 2147942400;
            c.A1 = c.A1 + 13272;
            c.A0 = c.S1;
            c.RA = 2149193208;
            GetAngleBetweenEntities_dre(c, m);
            c.A0 = mem.ReadU16(c.S1 + 126);
            c.A1 = mem.ReadU16(c.S1 + 124);
            c.A2 = c.V0 & 65535;
            c.RA = 2149193224;
            GetNormalizedAngle_dre(c, m);
            // UnkEntityFunc0 gets the new heading in A0 and the speed in A1 before MoveEntity runs
            // on the entity.
            c.A1 = mem.ReadU16(c.S1 + 128);
            c.A0 = c.V0 & 65535;
            mem.WriteU16((uint)(c.S1 + 124), (ushort)(c.V0));
            c.RA = 2149193240;
            UnkEntityFunc0_dre(c, m);
            c.A0 = c.S1;
            c.RA = 2149193248;
            MoveEntity_dre(c, m);
            // S0 is set to the record reserved in setup: record base plus 52 times the slot at
            // offset 100. AnimateEntity itself gets the table at this fixed address and the
            // entity.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 5116;
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.A1 = c.S1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.RA = 2149193300;
            AnimateEntity_dre(c, m);
            c.V0 = 24;
            mem.WriteU16((uint)(c.S0 + 26), (ushort)(c.V0));
            c.V0 = 404;
            mem.WriteU16((uint)(c.S0 + 14), (ushort)(c.V0));
            // The u16 at offset 86 picks a row of eight u16 values. The byte offset is (v*8-8)
            // masked to 16 bits and then doubled, so v=1 gives row 0 and v=3 gives byte 32.
            c.V0 = mem.ReadU16(c.S1 + 86);
            c.V1 = 2149056512;
            c.V1 = c.V1 + 5020;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 8;
            c.V0 = c.V0 & 65535;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            // Row values 0 and 1 are added to the entity's u16s at 2 and 6, giving x and y. Then
            // x+r2 and y+r3 follow, and the record gets the corner points (8,10)=(x,y),
            // (20,22)=(x+r2,y), (32,34)=(x,y+r3) and (44,46)=(x+r2,y+r3).
            c.V1 = mem.ReadU16(c.S1 + 2);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16((uint)(c.S0 + 32), (ushort)(c.V1));
            mem.WriteU16((uint)(c.S0 + 8), (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.S1 + 6);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16((uint)(c.S0 + 22), (ushort)(c.V1));
            mem.WriteU16((uint)(c.S0 + 10), (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.S0 + 8);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16((uint)(c.S0 + 44), (ushort)(c.V1));
            mem.WriteU16((uint)(c.S0 + 20), (ushort)(c.V1));
            c.V1 = mem.ReadU16(c.S0 + 10);
            c.A0 = mem.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            mem.WriteU16((uint)(c.S0 + 46), (ushort)(c.V1));
            mem.WriteU16((uint)(c.S0 + 34), (ushort)(c.V1));
            // Entries 4 to 7 are read one byte each and paired the same way: r4 to 12 and 36, r5
            // to 13 and 25, r6 to 24 and 48, r7 to 37 and 49.
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.V0 + 2;
            mem.WriteU8((uint)(c.S0 + 36), (byte)(c.V1));
            mem.WriteU8((uint)(c.S0 + 12), (byte)(c.V1));
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.V0 + 2;
            mem.WriteU8((uint)(c.S0 + 25), (byte)(c.V1));
            mem.WriteU8((uint)(c.S0 + 13), (byte)(c.V1));
            c.V1 = mem.ReadU8(c.V0);
            mem.WriteU8((uint)(c.S0 + 48), (byte)(c.V1));
            mem.WriteU8((uint)(c.S0 + 24), (byte)(c.V1));
            c.V0 = mem.ReadU8(c.V0 + 2);
            mem.WriteU8((uint)(c.S0 + 49), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 + 37), (byte)(c.V0));
            // The entity's offset 36 is copied to record offset 38, and record offset 50, which
            // setup set to 8, is cleared.
            c.V0 = mem.ReadU16(c.S1 + 36);
            mem.WriteU16((uint)(c.S0 + 38), (ushort)(c.V0));
            mem.WriteU16((uint)(c.S0 + 50), (ushort)(0));
        // Common epilogue reached by every path, including steps other than 0 and 1.
        L_80152934:;
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// On setup the blood effect reserves 12 consecutive 52-byte records and fills each with a
        /// start point, velocity and per-record change, in a spray chosen by offset 48. It also
        /// gives the entity a sideways value and an opposing change. On running frames it counts
        /// down a 48-frame life, optionally moves the entity, and advances all 12 records.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEnemyBlood_dre(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            // A 40-byte frame saves S0 to S4 and RA. S1 holds the entity, S0 walks the records, S2
            // counts them, S3 steps the angle and S4 holds the direction flag from offset 48.
            c.SP = (uint)(c.SP - 40);
            mem.WriteU32((uint)(c.SP + 20), c.S1);
            c.S1 = c.A0;
            mem.WriteU32((uint)(c.SP + 36), c.RA);
            mem.WriteU32((uint)(c.SP + 32), c.S4);
            mem.WriteU32((uint)(c.SP + 28), c.S3);
            mem.WriteU32((uint)(c.SP + 24), c.S2);
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            // Step 0 runs setup, step 1 jumps to the countdown, and any other step returns at
            // once.
            c.V1 = mem.ReadU16(c.S1 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L_801531D4;
                }
                goto L_801531D0;
            }
            // Calls the routine at a second fixed pointer with 17 and 12. A sign-extended result
            // of -1 destroys the entity; otherwise the result is the first slot and is stored at
            // offset 100.
            c.A0 = 17;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14368));
            c.A1 = 12;
            c.RA = 2149193636;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.S2 == c.V0) {
                goto L_8015320C;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1124;
            c.S3 = 768;
            c.RA = 2149193672;
            InitializeEntity_dre(c, m);
            // S0 points at offset 50 of the first record, so the negative offsets below (S0-42 and
            // so on) address fields from offset 8 upward in that same record.
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28702;
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            mem.WriteU32((uint)(c.S1 + 100), c.S2);
            c.S2 = 12;
            c.V0 = c.V0 << 2;
            c.S0 = (uint)((int)c.V0 + (int)c.A0);
            c.S4 = mem.ReadU16(c.S1 + 48);
            // Entity fields are set once here. Offset 60 = 1 enables the extra step-1 block.
            // Offset 124 = 48 is the countdown that step 1 decrements. Byte 71 = 8 and offset 36 =
            // 192. Offset 84 and byte 70 are cleared, and bit 0x800000 is set at 52.
            c.V0 = 1;
            mem.WriteU16((uint)(c.S1 + 60), (ushort)(c.V0));
            c.V0 = 48;
            mem.WriteU16((uint)(c.S1 + 124), (ushort)(c.V0));
            c.V0 = 8;
            mem.WriteU8((uint)(c.S1 + 71), (byte)(c.V0));
            c.V0 = 192;
            mem.WriteU16((uint)(c.S1 + 36), (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            mem.WriteU16((uint)(c.S1 + 84), (ushort)(0));
            mem.WriteU8((uint)(c.S1 + 70), (byte)(0));
            c.V0 = c.V0 | c.V1;
            mem.WriteU32((uint)(c.S1 + 52), c.V0);
        // Fills one record per pass for 12 passes, advancing S0 by 52, with Interrupts.Poll at the
        // top of each pass.
        L_801530EC:;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.RA = 2149193780;
            // The start point is the entity's offsets 2 and 6, each plus (Random & 7) - 5, a range
            // of -5 to +2, stored at record 8 and 10. Record 16 and 20 are zeroed, and bytes 12
            // and 13 are set to 4.
            Random_dre(c, m);
            c.V0 = c.V0 & 7;
            c.V1 = mem.ReadU16(c.S1 + 2);
            c.V0 = c.V0 - 5;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16((uint)(c.S0 - 42), (ushort)(c.V1));
            c.RA = 2149193804;
            Random_dre(c, m);
            c.V1 = 4;
            c.V0 = c.V0 & 7;
            c.A0 = mem.ReadU16(c.S1 + 6);
            c.V0 = c.V0 - 5;
            mem.WriteU32((uint)(c.S0 - 34), 0);
            mem.WriteU32((uint)(c.S0 - 30), 0);
            mem.WriteU8((uint)(c.S0 - 38), (byte)(c.V1));
            mem.WriteU8((uint)(c.S0 - 37), (byte)(c.V1));
            c.A0 = c.A0 + c.V0;
            // With offset 48 zero the angle is 2880 - S3; otherwise it is S3 + 3264. S3 starts at
            // 768 and drops by 64 per pass, so the twelve angles run 2112 to 2816, or 4032 down to
            // 3328.
            if (c.S4 == 0) {
                mem.WriteU16((uint)(c.S0 - 40), (ushort)(c.A0));
            } else {
                mem.WriteU16((uint)(c.S0 - 40), (ushort)(c.A0));
                c.RA = 2149193856;
                Random_dre(c, m);
                c.A0 = c.S3 + 3264;
                goto L_801530F0;
            }
            c.RA = 2149193872;
            Random_dre(c, m);
            c.A0 = 2880;
            c.A0 = c.A0 - c.S3;
        L_801530F0:;
            // The speed uses the Random result from whichever branch ran: 384 + (Random & 15) *
            // 16, so 384 to 624 in steps of 16. UnkEntityFunc0 gets the angle in A0 and the speed
            // in A1.
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 4;
            c.A1 = c.V0 + 384;
            c.RA = 2149193896;
            UnkEntityFunc0_dre(c, m);
            // The entity's 32-bit values at 8 and 12, read right after UnkEntityFunc0, become the
            // record's starting values at 24 and 28.
            c.V0 = mem.ReadU32(c.S1 + 8);
            mem.WriteU32((uint)(c.S0 - 26), (c.V0));
            c.V0 = mem.ReadU32(c.S1 + 12);
            // Record 40 gets minus the offset-24 value divided by 64, rounded toward zero.
            // Negative values get 63 added before the arithmetic shift, so -100 gives -37>>6 = -1,
            // and 1 is stored.
            c.A0 = mem.ReadU32(c.S0 - 26);
            if ((int)c.A0 >= 0) {
                mem.WriteU32((uint)(c.S0 - 22), c.V0);
            } else {
                mem.WriteU32((uint)(c.S0 - 22), c.V0);
                c.A0 = (uint)(c.A0 + 63);
            }
            // Record 44 gets 3072 minus the offset-28 value divided by 48. The high word of the
            // signed product with this constant is about value/6; shifting it right by 3 and
            // subtracting the sign bit rounds toward zero. For example, 96 gives 16, then 2, then
            // 3070.
            c.V0 = 715784192;
            c.V1 = mem.ReadU32(c.S0 - 22);
            c.V0 = c.V0 | 43691;
            c.LO = unchecked((uint)((long)(int)c.V1 * (long)(int)c.V0));
            c.HI = unchecked((uint)((long)(int)c.V1 * unchecked((long)(int)c.V0) >> 32));
            // S3 and S2 are updated mid-pass; the loop exit test on S2 comes only at the end of
            // the pass.
            c.S3 = c.S3 - 64;
            c.S2 = c.S2 - 1;
            c.V0 = (uint)((int)c.A0 >> 6);
            c.V0 = 0 - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            mem.WriteU32((uint)(c.S0 - 10), (c.V0));
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0 - c.V0;
            c.V0 = c.V0 + 3072;
            mem.WriteU32((uint)(c.S0 - 6), (c.V0));
            c.RA = 2149194000;
            // Record 32 and 34 both get 7 + (Random & 7), so 7 to 14. Offset 32 is a countdown
            // that step 1 reloads from 34.
            Random_dre(c, m);
            c.V0 = c.V0 & 7;
            c.V0 = c.V0 + 7;
            mem.WriteU16((uint)(c.S0 - 16), (ushort)(c.V0));
            mem.WriteU16((uint)(c.S0 - 18), (ushort)(c.V0));
            // Record bytes 4, 5 and 6 get 128, 0 and 16. Record 38 copies the entity's offset 36
            // (192 from setup), and record 50 gets 2.
            c.V0 = 128;
            mem.WriteU8((uint)(c.S0 - 46), (byte)(c.V0));
            c.V0 = 16;
            mem.WriteU8((uint)(c.S0 - 44), (byte)(c.V0));
            mem.WriteU8((uint)(c.S0 - 45), (byte)(0));
            c.V1 = mem.ReadU16(c.S1 + 36);
            c.V0 = 2;
            mem.WriteU16((uint)(c.S0), (ushort)(c.V0));
            if (c.S2 == 0) {
                mem.WriteU16((uint)(c.S0 - 12), (ushort)(c.V1));
                goto L_SpawnDone;
            }
            mem.WriteU16((uint)(c.S0 - 12), (ushort)(c.V1));
            c.S0 = (uint)(c.S0 + 52);
            goto L_801530EC;
        L_SpawnDone:;
            // Sets the entity's offset 8 and a per-frame change at 128 of opposite sign. Offset 48
            // zero gives 0xFFFEC000 (-81920) and +512; nonzero gives 81920 and -512. Offset 12 is
            // cleared.
            if (c.S4 == 0) {
                c.V0 = 65536;
            } else {
                c.V0 = 65536;
                c.V0 = c.V0 | 16384;
                mem.WriteU32((uint)(c.S1 + 8), c.V0);
                c.V0 = 4294966784;
                goto L_SetSpeed;
            }
            c.V0 = 4294836224;
            c.V0 = c.V0 | 49152;
            mem.WriteU32((uint)(c.S1 + 8), c.V0);
            c.V0 = 512;
        L_SetSpeed:;
            mem.WriteU32((uint)(c.S1 + 128), c.V0);
            mem.WriteU32((uint)(c.S1 + 12), 0);
            goto L_801531D4;
        // Step 1: the countdown at 124 drops by one, and reaching zero (48 frames after setup)
        // destroys the entity.
        L_801531D0:;
            c.V0 = mem.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - 1;
            mem.WriteU16((uint)(c.S1 + 124), (ushort)(c.V0));
            c.V0 = c.V0 & 65535;
            if (c.V0 != 0) {
                goto L_80153224;
            }
        // Also the exit for a failed slot request in setup.
        L_8015320C:;
            c.A0 = c.S1;
            c.RA = 2149194152;
            DestroyEntity_dre(c, m);
            goto L_801531D4;
        L_80153224:;
            // Offset 60 gates an extra block. When 60 is set and bit 0x2000000 of the global u32
            // is clear, the block only clears 60.
            c.V0 = mem.ReadU16(c.S1 + 60);
            if (c.V0 == 0) {
                c.V1 = 33554432;
            } else {
                c.V1 = 33554432;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32((uint)(c.V0 + 12076));
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    c.A0 = c.S1;
                } else {
                    c.A0 = c.S1;
                    // Otherwise offset 128 is added to the 32-bit offset 8, so -81920 rises by 512
                    // per frame. MoveEntity then runs, and S0 ends as the absolute change of the
                    // u16 at offset 2.
                    c.V0 = mem.ReadU32(c.S1 + 8);
                    c.V1 = mem.ReadU32(c.S1 + 128);
                    c.S0 = mem.ReadU16(c.S1 + 2);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32((uint)(c.S1 + 8), c.V0);
                    c.RA = 2149194224;
                    MoveEntity_dre(c, m);
                    c.V0 = mem.ReadU16(c.S1 + 2);
                    c.V1 = c.S0 - c.V0;
                    c.V0 = c.V1 << 16;
                    // The difference is sign-tested through its low 16 bits, so a wrap across the
                    // 16-bit boundary still counts as a small step.
                    if ((int)c.V0 >= 0) {
                        c.S0 = c.V1;
                    } else {
                        c.S0 = c.V1;
                        c.S0 = 0 - c.V1;
                    }
                    // While 124 is 17 or more, the step distances add up in 126, and bytes 70 and
                    // 71 become 126/2 and 126/4 + 8; for example, 40 gives 20 and 18. Once 124 is
                    // 16 or less, offset 60 is cleared instead.
                    c.V0 = mem.ReadU16(c.S1 + 124);
                    c.V0 = c.V0 < 17 ? 1U : 0U;
                    if (c.V0 == 0) {
                        c.V0 = mem.ReadU16(c.S1 + 126);
                        c.V0 = (uint)(c.S0 + c.V0);
                        mem.WriteU16((uint)(c.S1 + 126), (ushort)(c.V0));
                        c.V0 = mem.ReadU16(c.S1 + 126);
                        c.V1 = mem.ReadU16(c.S1 + 126);
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V1 = (uint)((int)c.V1 >> 2);
                        c.V1 = c.V1 + 8;
                        mem.WriteU8((uint)(c.S1 + 70), (byte)(c.V0));
                        mem.WriteU8((uint)(c.S1 + 71), (byte)(c.V1));
                    } else {
                        mem.WriteU16((uint)(c.S1 + 60), (ushort)(0));
                    }
                    // A nonzero byte 72 sets the global u16 to 1 and the next u16 to 8 if the
                    // first was 0. It then calls the routine at a third fixed pointer with 60 and
                    // 4, and a nonzero result doubles 8 to 16. The global u32 at 12080 is
                    // incremented regardless, and 60 is cleared afterwards; with byte 72 zero, 60
                    // stays as it is.
                    c.V0 = mem.ReadU8((uint)(c.S1 + 72));
                    if (c.V0 == 0) {
                        goto L_8015305C;
                    }
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 12150;
                    c.V0 = mem.ReadU16(c.V1);
                    if (c.V0 != 0) {
                        c.A0 = 60;
                    } else {
                        c.A0 = 60;
                        c.V0 = 1;
                        mem.WriteU16((uint)(c.V1), (ushort)(c.V0));
                        c.V1 = 2147745792;
                        c.V1 = mem.ReadU32((uint)(c.V1 - 14236));
                        c.V0 = 8;
                        c.At = 2147942400;
                        mem.WriteU16((uint)(c.At + 12152), (ushort)(c.V0));
                        c.A1 = 4;
                        c.RA = 2149194400;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                        if (c.V0 != 0) {
                            c.V0 = 2147942400;
                            c.V0 = mem.ReadU16((uint)(c.V0 + 12152));
                            c.V0 = c.V0 << 1;
                            c.At = 2147942400;
                            mem.WriteU16((uint)(c.At + 12152), (ushort)(c.V0));
                        }
                    }
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 12080;
                    c.V0 = mem.ReadU32(c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU32((uint)(c.V1), c.V0);
                }
                mem.WriteU16((uint)(c.S1 + 60), (ushort)(0));
            }
        // Advances the 12 records on step-1 frames that did not destroy the entity. A2 points at
        // offset 32 of each record.
        L_8015305C:;
            c.A0 = 2148007936;
            c.A0 = c.A0 + 28684;
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.S2 = 12;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = (uint)(c.V0 + c.A0);
        L_8015307C:;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Offsets 8 and 10 are copied into 18 and 22. The 32-bit values at 24 and 28 gain 40
            // and 44, and the 32-bit values at 16 and 20 gain the new 24 and 28. Then 18 and 22,
            // which lie inside those 32-bit values, are copied back to 8 and 10.
            c.V0 = mem.ReadU16(c.A2 - 24);
            c.V1 = mem.ReadU16(c.A2 - 22);
            c.A0 = mem.ReadU32(c.A2 + 8);
            c.A1 = mem.ReadU32(c.A2 + 12);
            mem.WriteU16((uint)(c.A2 - 14), (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.A2 - 8);
            mem.WriteU16((uint)(c.A2 - 10), (ushort)(c.V1));
            c.V1 = mem.ReadU32(c.A2 - 4);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32((uint)(c.A2 - 8), c.V0);
            c.V0 = mem.ReadU32(c.A2 - 16);
            c.A0 = mem.ReadU32(c.A2 - 8);
            c.V1 = c.V1 + c.A1;
            mem.WriteU32((uint)(c.A2 - 4), c.V1);
            c.V1 = mem.ReadU32(c.A2 - 12);
            c.A1 = mem.ReadU32(c.A2 - 4);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32((uint)(c.A2 - 16), c.V0);
            c.A0 = mem.ReadU16(c.A2 - 14);
            c.V0 = mem.ReadU16(c.A2);
            c.V1 = c.V1 + c.A1;
            mem.WriteU32((uint)(c.A2 - 12), c.V1);
            c.V1 = mem.ReadU16(c.A2 - 10);
            // The countdown at 32 drops by one. When it hits zero in 16 bits and byte 12 is
            // nonzero, bytes 12 and 13 each drop by one. Positions 8 and 10 rise by 1 when the new
            // byte 12 is even, and the countdown reloads from 34. From 4 this steps through 3, 2,
            // 1, 0, with a position bump at 2 and at 0.
            c.V0 = c.V0 - 1;
            mem.WriteU16((uint)(c.A2), (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            mem.WriteU16((uint)(c.A2 - 24), (ushort)(c.A0));
            if (c.V0 != 0) {
                mem.WriteU16((uint)(c.A2 - 22), (ushort)(c.V1));
            } else {
                mem.WriteU16((uint)(c.A2 - 22), (ushort)(c.V1));
                c.V0 = mem.ReadU8((uint)(c.A2 - 20));
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU8((uint)(c.A2 - 19));
                    c.V1 = mem.ReadU8((uint)(c.A2 - 20));
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 + 255;
                    mem.WriteU8((uint)(c.A2 - 20), (byte)(c.V1));
                    c.V1 = c.V1 & 1;
                    if (c.V1 != 0) {
                        mem.WriteU8((uint)(c.A2 - 19), (byte)(c.V0));
                    } else {
                        mem.WriteU8((uint)(c.A2 - 19), (byte)(c.V0));
                        c.V0 = mem.ReadU16(c.A2 - 24);
                        c.V1 = mem.ReadU16(c.A2 - 22);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 + 1;
                        mem.WriteU16((uint)(c.A2 - 24), (ushort)(c.V0));
                        mem.WriteU16((uint)(c.A2 - 22), (ushort)(c.V1));
                    }
                    c.V0 = mem.ReadU16(c.A2 + 2);
                    mem.WriteU16((uint)(c.A2), (ushort)(c.V0));
                }
            }
            // S2 counts down the 12 records while A2 advances 52 bytes per pass.
            c.S2 = c.S2 - 1;
            if (c.S2 == 0) {
                c.A2 = c.A2 + 52;
                goto L_801531D4;
            }
            c.A2 = c.A2 + 52;
            goto L_8015307C;
        // Common epilogue reloading RA and S0 to S4 for every path.
        L_801531D4:;
            c.RA = mem.ReadU32((uint)(c.SP + 36));
            c.S4 = mem.ReadU32((uint)(c.SP + 32));
            c.S3 = mem.ReadU32((uint)(c.SP + 28));
            c.S2 = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 40);
        }

        /// <summary>
        /// Uses the u16 at offset 48 to pick a 20-byte table entry. Only during step 0 it
        /// initializes the entity and copies the entry's fields into it. On every call it animates
        /// the entity with the animation word stored in that entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRoomForeground_dre(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.SP = (uint)(c.SP - 32);
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 24), c.RA);
            mem.WriteU32((uint)(c.SP + 20), c.S1);
            // The entry offset is v*20, computed as ((v*4)+v)*4, so v=2 gives byte 40. S1 keeps
            // the entry address for the AnimateEntity call at the end.
            c.V1 = mem.ReadU16(c.S0 + 48);
            c.A0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512;
            c.V1 = c.V1 + 5152;
            // Only on step 0: InitializeEntity runs with its own init table, then entry u16s 0, 2,
            // 4 and 6 go to 84, 36, 90 and 22, and entry bytes 8 and 10 go to 25 and 24.
            if (c.A0 != 0) {
                c.S1 = (uint)(c.V0 + c.V1);
            } else {
                c.S1 = (uint)(c.V0 + c.V1);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1196;
                c.RA = 2149194820;
                InitializeEntity_dre(c, m);
                c.V0 = mem.ReadU16(c.S1);
                mem.WriteU16((uint)(c.S0 + 84), (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S1 + 2);
                mem.WriteU16((uint)(c.S0 + 36), (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S1 + 4);
                mem.WriteU16((uint)(c.S0 + 90), (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S1 + 6);
                mem.WriteU16((uint)(c.S0 + 22), (ushort)(c.V0));
                c.V0 = mem.ReadU8((uint)(c.S1 + 8));
                mem.WriteU8((uint)(c.S0 + 25), (byte)(c.V0));
                c.V0 = mem.ReadU8((uint)(c.S1 + 10));
                mem.WriteU8((uint)(c.S0 + 24), (byte)(c.V0));
                // The entry's 32-bit word at 12 replaces the flag word at 52 only when it is
                // nonzero; zero keeps whatever InitializeEntity left there.
                c.V0 = mem.ReadU32((uint)(c.S1 + 12));
                if (c.V0 != 0) {
                    mem.WriteU32((uint)(c.S0 + 52), c.V0);
                }
                // Entries 5 and up also get 2048 at offset 30 and bit 4 set in byte 25, on top of
                // the value just copied from the entry.
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V0 = c.V0 < 5 ? 1U : 0U;
                if (c.V0 != 0) {
                    c.V1 = 2048;
                } else {
                    c.V1 = 2048;
                    c.V0 = mem.ReadU8((uint)(c.S0 + 25));
                    mem.WriteU16((uint)(c.S0 + 30), (ushort)(c.V1));
                    c.V0 = c.V0 | 4;
                    mem.WriteU8((uint)(c.S0 + 25), (byte)(c.V0));
                }
            }
            // The entry's 32-bit word at 16 goes to AnimateEntity in A0, with the entity in A1.
            c.A0 = mem.ReadU32((uint)(c.S1 + 16));
            c.A1 = c.S0;
            c.RA = 2149194960;
            AnimateEntity_dre(c, m);
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 32);
        }
    }
}
