/*
 * Three per-frame handlers work on an entity record whose address arrives in A0; the emulated
 * registers in CpuContext and the memory behind PSMemory carry all the state. Each one reserves a
 * stack frame and saves the S registers and RA it uses, then takes one of several paths and
 * restores them in a shared epilogue. EntitySoulStealOrb_mar and EntityEnemyBlood_mar choose their
 * path from the entity halfword at offset 44: zero runs setup, one runs the update, and any other
 * value returns at once. Both get a 16-bit index from an indirect call and keep it in entity word
 * 100. That index links the entity to 52-byte records in a shared table, and later frames reach
 * those records again through it. EntityRoomForeground_mar instead picks a 20-byte entry from a
 * table by the entity halfword at 48 and passes that entry's word to a fixed-address routine.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_mar {
        /// <summary>
        /// Setup obtains a record index and aims the entity toward the object at 2147942400+13272,
        /// with a random angle offset. Each update frame then grows its size fields, turns it
        /// toward that object, moves it and fills the linked 52-byte record from a table chosen by
        /// entity halfword 86.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySoulStealOrb_mar(CpuContext @c, IMemory @m) {
            PSMemory @a = (PSMemory)m;
            // Reserves 32 bytes of emulated stack, saves S1, RA and S0, and keeps the entity
            // pointer in S1 for the whole call.
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            // The state halfword at 44 chooses the path: 0 falls through to setup, 1 jumps to L0
            // with V1 = 16 as the counter limit, and any other value returns through L3.
            c.V1 = a.ReadU16(c.S1 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 == c.V0) {
                    c.V1 = 16;
                    goto L0;
                }
                c.V1 = 16;
                goto L3;
            }
            // The call target is a word read from memory, and its arguments are 4 and 1. Only the
            // low 16 bits of the result are kept, sign-extended, so 0xFFFF becomes -1 and the
            // entity destroys itself through L1.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149151704;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)(((int)c.V0) >> 16);
            c.V0 = uint.MaxValue;
            if (c.S0 == c.V0) {
                goto L1;
            }
            // Uses the same data address (2149056512+924) that EntityEnemyBlood_mar passes to
            // InitializeEntity_mar.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 924;
            c.RA = 2149151740;
            InitializeEntity_mar(c, m);
            c.A0 = c.S1;
            c.A1 = 2147942400;
            c.A1 = c.A1 + 13272;
            // The shifts and adds multiply the index by 52: ((S0*2+S0)*4+S0)*4. For index 3 that
            // is ((9)*4+3)*4 = 156 bytes.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 8;
            c.At = 2148007936;
            c.At = c.At + c.V0;
            // 28702 is 28652+50, so this writes 8 to offset 50 of the record the update path
            // reaches from 28652. The update path later clears that halfword.
            a.WriteU16(c.At + 28702, (ushort)(c.V1 & 0xFFFF));
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            a.WriteU32(c.S1 + 100, c.S0);
            a.WriteU16(c.S1 + 84, (ushort)0);
            // Records the index in word 100, clears halfword 84 and sets bit 0x800000 in the flag
            // word at 52, keeping the other bits.
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52, c.V0);
            c.RA = 2149151816;
            GetAngleBetweenEntities_mar(c, m);
            c.S0 = c.V0;
            // A2 = 1 when halfword 6 is below 113. V1 = 1 when halfword 2 is below the target's
            // halfword 2, which is read at 13274, two bytes into the same object used for the
            // angle.
            c.V1 = (uint)((short)a.ReadU16(c.S1 + 6));
            c.A0 = 2147942400;
            c.A0 = (uint)((short)a.ReadU16(c.A0 + 13274));
            c.A2 = (uint)(((int)c.V1) < 113 ? 1 : 0);
            c.V1 = (uint)((short)a.ReadU16(c.S1 + 2));
            c.V1 = (uint)(((int)c.V1) < ((int)c.A0) ? 1 : 0);
            // A1 becomes A2 when the entity is to the target's lower side, otherwise its inverse.
            // Example: halfword 6 = 100 gives A2 = 1; halfword 2 = 50 against 80 gives A1 = 1, so
            // the offset is subtracted.
            if (c.V1 == 0) {
                c.A1 = c.A2 ^ 1;
            } else {
                c.A1 = c.A2 ^ 1;
                c.A1 = c.A2;
            }
            c.V0 = c.A1 & 0xFFFF;
            // Random_mar & 7 picks one of eight halfwords at 2149056512+4468. That offset is
            // subtracted from or added to the angle kept in S0.
            if (c.V0 != 0) {
                c.RA = 2149151880;
                Random_mar(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 4468);
                c.V0 = c.S0 - c.V0;
            } else {
                c.RA = 2149151916;
                Random_mar(c, m);
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 4468);
                c.V0 = c.S0 + c.V0;
            }
            // Stores the start angle at 124, sets 128 to 1024 and 126 to 0, and clears flag 60.
            // Those are the values the update path ramps and steers.
            a.WriteU16(c.S1 + 124, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 1024;
            a.WriteU16(c.S1 + 128, (ushort)(c.V0 & 0xFFFF));
            a.WriteU16(c.S1 + 126, (ushort)0);
            a.WriteU16(c.S1 + 60, (ushort)0);
            // Setup ends here, so the first update runs on a later call.
            goto L3;
            L0:
            c.V0 = a.ReadU16(c.S1 + 130);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S1 + 130, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)(((int)c.V0) >> 16);
            if (c.V0 != c.V1) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                a.WriteU16(c.S1 + 60, (ushort)(c.V0 & 0xFFFF));
            }
            // A nonzero byte at 72 ends the orb. Before DestroyEntity_mar, the global halfword at
            // 2147942400+12150 is set to 1 and 12152 to 8, but only when 12150 was still 0.
            c.V0 = a.ReadU8(c.S1 + 72);
            if (c.V0 == 0) {
                goto L2;
            }
            c.V1 = 2147942400;
            c.V1 = c.V1 + 12150;
            c.V0 = a.ReadU16(c.V1);
            if (c.V0 != 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                a.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 8;
                c.At = 2147942400;
                a.WriteU16(c.At + 12152, (ushort)(c.V0 & 0xFFFF));
            }
            // Reached from the contact check above and from setup when the index call returned -1.
            L1:
            c.A0 = c.S1;
            c.RA = 2149152068;
            DestroyEntity_mar(c, m);
            goto L3;
            L2:
            c.V0 = (uint)((short)a.ReadU16(c.S1 + 26));
            c.V0 = (uint)(((int)c.V0) < 256 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 28);
                c.V0 = c.V0 + 16;
                a.WriteU16(c.S1 + 28, (ushort)(c.V0 & 0xFFFF));
                a.WriteU16(c.S1 + 26, (ushort)(c.V0 & 0xFFFF));
            }
            // Halfword 126 rises by 2 up to 512, and 128 rises by 4 from its setup value of 1024
            // up to 2048. Both take 256 update frames. The comparisons use the unsigned 16-bit
            // reads.
            c.V0 = a.ReadU16(c.S1 + 126);
            c.V0 = (uint)(((int)c.V0) < 512 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 126);
                c.V0 = c.V0 + 2;
                a.WriteU16(c.S1 + 126, (ushort)(c.V0 & 0xFFFF));
            }
            c.V0 = a.ReadU16(c.S1 + 128);
            c.V0 = (uint)(((int)c.V0) < 2048 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S1 + 128);
                c.V0 = c.V0 + 4;
                a.WriteU16(c.S1 + 128, (ushort)(c.V0 & 0xFFFF));
            }
            // GetNormalizedAngle_mar receives 126 as A0, the current angle at 124 as A1 and the
            // fresh target angle as A2. Its result becomes the new angle at 124.
            c.A1 = 2147942400;
            c.A1 = c.A1 + 13272;
            c.A0 = c.S1;
            c.RA = 2149152204;
            GetAngleBetweenEntities_mar(c, m);
            c.A0 = a.ReadU16(c.S1 + 126);
            c.A1 = a.ReadU16(c.S1 + 124);
            c.A2 = c.V0 & 0xFFFF;
            c.RA = 2149152220;
            GetNormalizedAngle_mar(c, m);
            c.A1 = a.ReadU16(c.S1 + 128);
            c.A0 = c.V0 & 0xFFFF;
            a.WriteU16(c.S1 + 124, (ushort)(c.V0 & 0xFFFF));
            c.RA = 2149152236;
            // UnkEntityFunc0_mar gets the new angle in A0 and halfword 128 in A1. MoveEntity_mar
            // then runs on the entity.
            UnkEntityFunc0_mar(c, m);
            c.A0 = c.S1;
            c.RA = 2149152244;
            MoveEntity_mar(c, m);
            c.A0 = 2149056512;
            c.A0 = c.A0 + 4580;
            c.V1 = a.ReadU32(c.S1 + 100);
            c.A1 = c.S1;
            // S0 = 2148007936+28652 + 52*index. S0 is set before the fixed call and used after it,
            // so the code relies on the callee keeping S0, as these methods do through their
            // prologue saves.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            c.RA = 2149152296;
            // Same fixed-address routine that EntityRoomForeground_mar calls, here with the data
            // pointer 2149056512+4580 in A0 and the entity in A1.
            Dispatcher.Call(c, m, 2149123256);
            c.V0 = 24;
            a.WriteU16(c.S0 + 26, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 404;
            a.WriteU16(c.S0 + 14, (ushort)(c.V0 & 0xFFFF));
            // Entity halfword 86 selects a 16-byte entry (eight halfwords) at 2149056512+4484,
            // counting from 1. Example: 86 = 3 gives (24-8)*2 = 32 bytes, the third entry.
            c.V0 = a.ReadU16(c.S1 + 86);
            c.V1 = 2149056512;
            c.V1 = c.V1 + 4484;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 8;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            // Each entry halfword is added to a base and written to two record slots. Entity 2
            // goes to 32/8, entity 6 to 22/10, record 8 to 44/20 and record 10 to 46/34, each
            // building on the slot set just before.
            c.V1 = a.ReadU16(c.S1 + 2);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 32, (ushort)(c.V1 & 0xFFFF));
            a.WriteU16(c.S0 + 8, (ushort)(c.V1 & 0xFFFF));
            c.V1 = a.ReadU16(c.S1 + 6);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 22, (ushort)(c.V1 & 0xFFFF));
            a.WriteU16(c.S0 + 10, (ushort)(c.V1 & 0xFFFF));
            c.V1 = a.ReadU16(c.S0 + 8);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 44, (ushort)(c.V1 & 0xFFFF));
            a.WriteU16(c.S0 + 20, (ushort)(c.V1 & 0xFFFF));
            c.V1 = a.ReadU16(c.S0 + 10);
            c.A0 = a.ReadU16(c.V0);
            c.V0 = c.V0 + 2;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 46, (ushort)(c.V1 & 0xFFFF));
            a.WriteU16(c.S0 + 34, (ushort)(c.V1 & 0xFFFF));
            // The low bytes of entry halfwords 4 to 7 are copied, each into two record byte slots:
            // 36/12, 25/13, 48/24 and 49/37.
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
            // Record 38 takes entity halfword 36, and record halfword 50 is cleared; setup had set
            // it to 8.
            c.V0 = a.ReadU16(c.S1 + 36);
            a.WriteU16(c.S0 + 38, (ushort)(c.V0 & 0xFFFF));
            a.WriteU16(c.S0 + 50, (ushort)0);
            L3:
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
        
        /// <summary>
        /// Setup links the entity to 12 consecutive 52-byte records and gives each a jittered
        /// position, an angle-based motion and a timer. Updates count the entity down and may slide
        /// it, and they step every record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEnemyBlood_mar(CpuContext @c, IMemory @m) {
            PSMemory @a = (PSMemory)m;
            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 36, c.RA);
            a.WriteU32(c.SP + 32, c.S4);
            a.WriteU32(c.SP + 28, c.S3);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 16, c.S0);
            // Halfword 44: 0 runs setup, 1 jumps to the update at L2, and any other value returns
            // through L6.
            c.V1 = a.ReadU16(c.S1 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L6;
                }
                goto L2;
            }
            // The indirect call gets 17 and 12; 12 matches the number of records filled below. A
            // sign-extended result of -1 destroys the entity.
            c.A0 = 17;
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 14368);
            c.A1 = 12;
            c.RA = 2149152632;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)(((int)c.V0) >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 == c.V0) {
                goto L3;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 924;
            c.S3 = 768;
            c.RA = 2149152668;
            InitializeEntity_mar(c, m);
            // S0 points at offset 50 of the first record (28702 = 28652+50), so S0-42 is record
            // offset 8, S0-26 is offset 24, and so on.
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
            // S4 = entity halfword 48. It picks the angle formula per record and the sign of the
            // slide set after the loop.
            c.S4 = a.ReadU16(c.S1 + 48);
            c.V0 = 1;
            // Flag 60 = 1 and the lifetime countdown at 124 = 48 are set here, along with byte 71
            // = 8 and halfword 36 = 192. Halfword 84 and byte 70 are cleared, and bit 0x800000 is
            // set in word 52.
            a.WriteU16(c.S1 + 60, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 48;
            a.WriteU16(c.S1 + 124, (ushort)(c.V0 & 0xFFFF));
            c.V0 = 8;
            a.WriteU8(c.S1 + 71, (byte)c.V0);
            c.V0 = 192;
            a.WriteU16(c.S1 + 36, (ushort)(c.V0 & 0xFFFF));
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V1 = 8388608;
            a.WriteU16(c.S1 + 84, (ushort)0);
            a.WriteU8(c.S1 + 70, (byte)0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52, c.V0);
            // Fills 12 records. Each pass polls interrupts, and S0 moves by 52 to the next record.
            while (true) {
                Interrupts.Poll(c, m);
                c.RA = 2149152776;
                Random_mar(c, m);
                c.V0 = c.V0 & 7;
                // (Random_mar & 7) - 5 gives offsets from -5 to +2, added to entity halfwords 2
                // and 6 for record halfwords 8 and 10.
                c.V1 = a.ReadU16(c.S1 + 2);
                c.V0 = c.V0 - 5;
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.S0 - 42, (ushort)(c.V1 & 0xFFFF));
                c.RA = 2149152800;
                Random_mar(c, m);
                c.V1 = 4;
                c.V0 = c.V0 & 7;
                c.A0 = a.ReadU16(c.S1 + 6);
                c.V0 = c.V0 - 5;
                a.WriteU32(c.S0 - 34, 0);
                a.WriteU32(c.S0 - 30, 0);
                a.WriteU8(c.S0 - 38, (byte)c.V1);
                a.WriteU8(c.S0 - 37, (byte)c.V1);
                c.A0 = c.A0 + c.V0;
                a.WriteU16(c.S0 - 40, (ushort)(c.A0 & 0xFFFF));
                // With S3 starting at 768 and dropping 64 per record, S4 != 0 gives angles 4032
                // down to 3328, and S4 == 0 gives 2112 up to 2816.
                if (c.S4 != 0) {
                    c.RA = 2149152852;
                    Random_mar(c, m);
                    c.A0 = c.S3 + 3264;
                } else {
                    c.RA = 2149152868;
                    Random_mar(c, m);
                    c.A0 = 2880;
                    c.A0 = c.A0 - c.S3;
                }
                // A1 = (Random_mar & 15)*16 + 384, so from 384 to 624 in steps of 16. It is passed
                // with the angle to UnkEntityFunc0_mar.
                c.V0 = c.V0 & 15;
                c.V0 = c.V0 << 4;
                c.A1 = c.V0 + 384;
                c.RA = 2149152892;
                UnkEntityFunc0_mar(c, m);
                // Copies entity words 8 and 12, as they stand after that call, into record words
                // 24 and 28.
                c.V0 = a.ReadU32(c.S1 + 8);
                a.WriteU32(c.S0 - 26, c.V0);
                c.V0 = a.ReadU32(c.S1 + 12);
                c.A0 = a.ReadU32(c.S0 - 26);
                a.WriteU32(c.S0 - 22, c.V0);
                // Adding 63 before the shift makes the division by 64 truncate toward zero.
                // Example: -100 gives -37>>6 = -1. The negated result goes to record word 40.
                if (((int)c.A0) < 0) {
                    c.A0 = c.A0 + 63;
                }
                // The high word of v*0x2AAAAAAB, shifted right by 3 and then corrected by the sign
                // bit, is v/48 truncated. Example: 4800 gives HI 800, then 100, so record word 44
                // = 3072-100 = 2972.
                c.V0 = 715784192;
                c.V1 = a.ReadU32(c.S0 - 22);
                c.V0 = c.V0 | 43691;
                var p = (long)(int)c.V1 * (long)(int)c.V0; c.LO = (uint)p; c.HI = (uint)(p >> 32);
                c.S3 = c.S3 - 64;
                c.S2 = c.S2 - 1;
                c.V0 = (uint)(((int)c.A0) >> 6);
                c.V0 = 0u - c.V0;
                c.V1 = (uint)(((int)c.V1) >> 31);
                a.WriteU32(c.S0 - 10, c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)(((int)c.V0) >> 3);
                c.V0 = c.V0 - c.V1;
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 3072;
                a.WriteU32(c.S0 - 6, c.V0);
                c.RA = 2149152996;
                Random_mar(c, m);
                // Record halfwords 32 and 34 both get (Random_mar & 7)+7, a value from 7 to 14.
                // Halfword 34 is the reload value for the 32 countdown in the update loop.
                c.V0 = c.V0 & 7;
                c.V0 = c.V0 + 7;
                a.WriteU16(c.S0 - 16, (ushort)(c.V0 & 0xFFFF));
                a.WriteU16(c.S0 - 18, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 128;
                a.WriteU8(c.S0 - 46, (byte)c.V0);
                c.V0 = 16;
                a.WriteU8(c.S0 - 44, (byte)c.V0);
                a.WriteU8(c.S0 - 45, (byte)0);
                c.V1 = a.ReadU16(c.S1 + 36);
                c.V0 = 2;
                // Record halfword 50 = 2 and halfword 38 = entity halfword 36 (192). Bytes 4, 5
                // and 6 get 128, 0 and 16.
                a.WriteU16(c.S0, (ushort)(c.V0 & 0xFFFF));
                a.WriteU16(c.S0 - 12, (ushort)(c.V1 & 0xFFFF));
                if (c.S2 == 0) {
                    break;
                }
                c.S0 = c.S0 + 52;
            }
            // Entity word 8 is set to ±0x14000 and word 128 to ∓512, always of opposite sign. Each
            // sliding frame adds 128 to 8, so 81920/512 = 160 frames bring it to zero.
            c.V0 = 65536;
            if (c.S4 != 0) {
                c.V0 = c.V0 | 16384;
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 4294966784;
            } else {
                c.V0 = 4294836224;
                c.V0 = c.V0 | 49152;
                a.WriteU32(c.S1 + 8, c.V0);
                c.V0 = 512;
            }
            a.WriteU32(c.S1 + 128, c.V0);
            a.WriteU32(c.S1 + 12, 0);
            goto L6;
            L2:
            c.V0 = a.ReadU16(c.S1 + 124);
            c.V0 = c.V0 - 1;
            a.WriteU16(c.S1 + 124, (ushort)(c.V0 & 0xFFFF));
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0) {
                goto L4;
            }
            L3:
            c.A0 = c.S1;
            c.RA = 2149153148;
            DestroyEntity_mar(c, m);
            goto L6;
            L4:
            c.V0 = a.ReadU16(c.S1 + 60);
            if (c.V0 == 0) {
                c.V1 = 33554432;
            } else {
                c.V1 = 33554432;
                c.V0 = 2147942400;
                c.V0 = a.ReadU32(c.V0 + 12076);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    c.A0 = c.S1;
                } else {
                    c.A0 = c.S1;
                    c.V0 = a.ReadU32(c.S1 + 8);
                    c.V1 = a.ReadU32(c.S1 + 128);
                    // Keeps halfword 2 from before MoveEntity_mar and takes the distance moved.
                    // The sign test looks at the low 16 bits, so old 97 and new 100 give 3, not
                    // -3.
                    c.S0 = a.ReadU16(c.S1 + 2);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU32(c.S1 + 8, c.V0);
                    c.RA = 2149153220;
                    MoveEntity_mar(c, m);
                    c.V0 = a.ReadU16(c.S1 + 2);
                    c.V1 = c.S0 - c.V0;
                    c.V0 = c.V1 << 16;
                    if (((int)c.V0) >= 0) {
                        c.S0 = c.V1;
                    } else {
                        c.S0 = c.V1;
                        c.S0 = 0u - c.V1;
                    }
                    // While the countdown is 17 or more, the distance accumulates at 126. Bytes 70
                    // and 71 become 126/2 and 126/4+8. Below 17 the flag is cleared.
                    c.V0 = a.ReadU16(c.S1 + 124);
                    c.V0 = (uint)(((int)c.V0) < 17 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = a.ReadU16(c.S1 + 126);
                        c.V0 = c.S0 + c.V0;
                        a.WriteU16(c.S1 + 126, (ushort)(c.V0 & 0xFFFF));
                        c.V0 = a.ReadU16(c.S1 + 126);
                        c.V1 = a.ReadU16(c.S1 + 126);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 >> 2;
                        c.V1 = c.V1 + 8;
                        a.WriteU8(c.S1 + 70, (byte)c.V0);
                        a.WriteU8(c.S1 + 71, (byte)c.V1);
                    } else {
                        a.WriteU16(c.S1 + 60, (ushort)0);
                    }
                    // A zero byte 72 skips to the record update and keeps flag 60. A nonzero byte
                    // increments global word 12080 and clears the flag.
                    c.V0 = a.ReadU8(c.S1 + 72);
                    if (c.V0 == 0) {
                        goto L5;
                    }
                    c.V1 = 2147942400;
                    c.V1 = c.V1 + 12150;
                    c.V0 = a.ReadU16(c.V1);
                    if (c.V0 != 0) {
                        c.A0 = 60;
                    } else {
                        c.A0 = 60;
                        c.V0 = 1;
                        a.WriteU16(c.V1, (ushort)(c.V0 & 0xFFFF));
                        c.V1 = 2147745792;
                        c.V1 = a.ReadU32(c.V1 - 14236);
                        c.V0 = 8;
                        c.At = 2147942400;
                        a.WriteU16(c.At + 12152, (ushort)(c.V0 & 0xFFFF));
                        c.A1 = 4;
                        c.RA = 2149153396;
                        // Only when global halfword 12150 was 0: it is set to 1, 12152 is set to
                        // 8, and the indirect call gets 60 and 4. A nonzero return doubles 12152
                        // to 16.
                        Dispatcher.Call(c, m, c.V1);
                        if (c.V0 != 0) {
                            c.V0 = 2147942400;
                            c.V0 = a.ReadU16(c.V0 + 12152);
                            c.V0 = c.V0 << 1;
                            c.At = 2147942400;
                            a.WriteU16(c.At + 12152, (ushort)(c.V0 & 0xFFFF));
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
            L5:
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
            while (true) {
                Interrupts.Poll(c, m);
                // For each of the 12 records: 8 and 10 are copied into 18 and 22; word 24 += word
                // 40, then word 16 += word 24; word 28 += word 44, then word 20 += word 28.
                c.V0 = a.ReadU16(c.A2 - 24);
                c.V1 = a.ReadU16(c.A2 - 22);
                c.A0 = a.ReadU32(c.A2 + 8);
                c.A1 = a.ReadU32(c.A2 + 12);
                a.WriteU16(c.A2 - 14, (ushort)(c.V0 & 0xFFFF));
                c.V0 = a.ReadU32(c.A2 - 8);
                a.WriteU16(c.A2 - 10, (ushort)(c.V1 & 0xFFFF));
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
                c.V0 = a.ReadU16(c.A2);
                c.V1 = c.V1 + c.A1;
                a.WriteU32(c.A2 - 12, c.V1);
                c.V1 = a.ReadU16(c.A2 - 10);
                c.V0 = c.V0 - 1;
                a.WriteU16(c.A2, (ushort)(c.V0 & 0xFFFF));
                c.V0 = c.V0 << 16;
                a.WriteU16(c.A2 - 24, (ushort)(c.A0 & 0xFFFF));
                a.WriteU16(c.A2 - 22, (ushort)(c.V1 & 0xFFFF));
                // When the timer at 32 reaches zero and byte 12 is not zero, bytes 12 and 13 drop
                // by 1 and the timer reloads from 34. If byte 12 is already zero, the timer is not
                // reloaded and keeps counting down through 16-bit wraparound.
                if (c.V0 == 0) {
                    c.V0 = a.ReadU8(c.A2 - 20);
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU8(c.A2 - 19);
                        c.V1 = a.ReadU8(c.A2 - 20);
                        c.V0 = c.V0 - 1;
                        // Adding 255 to the byte lowers it by 1. On each even result, halfwords 8
                        // and 10 grow by 1. Example: a start of 4 bumps them at 2 and at 0.
                        c.V1 = c.V1 + 255;
                        a.WriteU8(c.A2 - 20, (byte)c.V1);
                        c.V1 = c.V1 & 1;
                        a.WriteU8(c.A2 - 19, (byte)c.V0);
                        if (c.V1 == 0) {
                            c.V0 = a.ReadU16(c.A2 - 24);
                            c.V1 = a.ReadU16(c.A2 - 22);
                            c.V0 = c.V0 + 1;
                            c.V1 = c.V1 + 1;
                            a.WriteU16(c.A2 - 24, (ushort)(c.V0 & 0xFFFF));
                            a.WriteU16(c.A2 - 22, (ushort)(c.V1 & 0xFFFF));
                        }
                        c.V0 = a.ReadU16(c.A2 + 2);
                        a.WriteU16(c.A2, (ushort)(c.V0 & 0xFFFF));
                    }
                }
                c.S2 = c.S2 - 1;
                if (c.S2 == 0) {
                    break;
                }
                c.A2 = c.A2 + 52;
            }
            c.A2 = c.A2 + 52;
            L6:
            c.RA = a.ReadU32(c.SP + 36);
            c.S4 = a.ReadU32(c.SP + 32);
            c.S3 = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 40;
        }
        
        /// <summary>
        /// The entity halfword at 48 selects a 20-byte entry at 2149056512+4616. Setup copies the
        /// entry's fields into the entity, and every call then passes the entry's final word with
        /// the entity to a fixed-address routine.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityRoomForeground_mar(CpuContext @c, IMemory @m) {
            PSMemory @a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            // S1 = table + 20*index, computed as ((V1*4+V1)*4). Example: index 3 gives 60 bytes.
            c.V1 = a.ReadU16(c.S0 + 48);
            c.A0 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512;
            c.V1 = c.V1 + 4616;
            c.S1 = c.V0 + c.V1;
            // The setup block runs whenever halfword 44 is zero. Entry halfwords 0, 2, 4 and 6 go
            // to entity 84, 36, 90 and 22, and entry bytes 8 and 10 go to entity bytes 25 and 24.
            if (c.A0 == 0) {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 996;
                c.RA = 2149153816;
                InitializeEntity_mar(c, m);
                c.V0 = a.ReadU16(c.S1);
                a.WriteU16(c.S0 + 84, (ushort)(c.V0 & 0xFFFF));
                c.V0 = a.ReadU16(c.S1 + 2);
                a.WriteU16(c.S0 + 36, (ushort)(c.V0 & 0xFFFF));
                c.V0 = a.ReadU16(c.S1 + 4);
                a.WriteU16(c.S0 + 90, (ushort)(c.V0 & 0xFFFF));
                c.V0 = a.ReadU16(c.S1 + 6);
                a.WriteU16(c.S0 + 22, (ushort)(c.V0 & 0xFFFF));
                c.V0 = a.ReadU8(c.S1 + 8);
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = a.ReadU8(c.S1 + 10);
                a.WriteU8(c.S0 + 24, (byte)c.V0);
                // A zero entry word 12 leaves the flag word at 52 as InitializeEntity_mar left it.
                // Any other value replaces it.
                c.V0 = a.ReadU32(c.S1 + 12);
                if (c.V0 != 0) {
                    a.WriteU32(c.S0 + 52, c.V0);
                }
                // Indexes 5 and up also set halfword 30 to 2048 and bit 4 of byte 25. Indexes 0 to
                // 4 skip this.
                c.V0 = a.ReadU16(c.S0 + 48);
                c.V0 = (uint)(((int)c.V0) < 5 ? 1 : 0);
                c.V1 = 2048;
                if (c.V0 == 0) {
                    c.V0 = a.ReadU8(c.S0 + 25);
                    a.WriteU16(c.S0 + 30, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = c.V0 | 4;
                    a.WriteU8(c.S0 + 25, (byte)c.V0);
                }
            }
            // Runs on every call, setup or not, with entry word 16 in A0 and the entity in A1.
            c.A0 = a.ReadU32(c.S1 + 16);
            c.A1 = c.S0;
            c.RA = 2149153956;
            Dispatcher.Call(c, m, 2149123256);
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
