/*
 * Per-frame entity routines that work on a CpuContext register set and a PSMemory view using
 * MIPS-style conventions: arguments arrive in A0–A3, results leave in V0, and each routine
 * reserves a stack frame at SP where it saves RA and the S registers it uses. Three routines take
 * an entity pointer and branch on the halfword step at entity+44. They call InitializeEntity,
 * AllocEntity, CreateEntityFromEntity or DestroyEntity, and reach handlers stored as guest
 * addresses through Dispatcher.Call. CheckColliderOffsets walks a list of coordinate offsets and
 * packs one hit bit per offset into V0. State carries between calls only through entity fields and
 * shared memory tables, so each routine relies on the step and counter values it stored on earlier
 * calls.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rwrp
    {
        /// <summary>
        /// Entity handler; the entity pointer is copied from A0 into A2. On step 0 it forms an id
        /// of param(+48)+760 and destroys the entity if that id's bit is already set in a bitfield.
        /// Otherwise it picks one of two handler addresses from a table. On steps 1 to 4 it sets
        /// the id's bit once byte +72 is nonzero and moves the step to 5. Unless the entity was
        /// destroyed, every call ends by running the handler stored at +184 with the entity in A0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHeartDrop_rwrp(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 24;
            c.A2 = c.A0;
            mem.WriteU32(c.SP + 16, c.RA);
            // Step field; zero selects the setup branch below.
            c.V0 = mem.ReadU16(c.A2 + 44);
            if (c.V0 != 0)
            {
                // For nonzero steps V0 is 1 only below 5. The test after the else block uses it to
                // go straight to dispatch once the step is 5 or more.
                c.V0 = (uint)((c.V0) < 5 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((c.V0) < 5 ? 1 : 0);
                c.V0 = mem.ReadU16(c.A2 + 48);
                // The id is kept whole in A0 and saved at +180 for the later bit set. Example:
                // param 3 gives 763, so byte 763>>3 = 95 and bit 763&7 = 3 are tested.
                c.A0 = c.V0 + 760;
                c.V0 = c.A0;
                mem.WriteU16(c.A2 + 180, (ushort)(c.V0));
                c.V0 = c.V0 & 65535;
                c.V0 = c.V0 >> 3;
                // Byte array at 0x80040000-16660 holds one bit per id: byte id>>3, bit id&7. The
                // bit set further down uses the same addressing.
                c.At = 0x80040000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU8(c.At - 16660);
                c.V1 = c.A0 & 7;
                c.V0 = (uint)((int)(c.V0) >> (int)(c.V1 & 31));
                c.V0 = c.V0 & 1;
                c.A0 = c.A0 - 760;
                // An id whose bit is already set destroys the entity and skips the dispatch.
                if (c.V0 != 0) {
                    c.A0 = c.A2;
                    c.RA = 0x80190D7C;

                    DestroyEntity_rwrp(c, m);
                    goto l_800545F0;
                }
                // Halfword table at 0x80180000+1544 indexed by param. Entries below 128 keep their
                // value and select the first handler; larger ones select the second and lose 128.
                // Example: entry 130 selects the second handler and leaves 2.
                c.V0 = c.A0 & 65535;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = mem.ReadU16(c.At + 1544);
                c.V0 = (uint)((c.A0) < 128 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0x80190000;
                    c.V0 = c.V0 - 4192;
                    mem.WriteU32(c.A2 + 184, c.V0);
                }
                else {
                    c.V0 = 0x80190000;
                    c.V0 = c.V0 - 1612;
                    mem.WriteU32(c.A2 + 184, c.V0);
                    c.A0 = c.A0 - 128;
                }
                // The value goes back into +48 with bit 15 set, so 2 becomes 32770, replacing the
                // param; +180 still holds the id.
                c.V0 = 32768;
                c.V0 = c.A0 + c.V0;
                mem.WriteU16(c.A2 + 48, (ushort)(c.V0));
                goto l_8005458C;
            }
            // Reloads the id saved on step 0. At step 5 or more V0 is 0 here, so the bitfield is
            // not touched.
            c.A0 = mem.ReadU16(c.A2 + 180);
            if (c.V0 == 0) {
                goto l_8005458C;
            }
            // While byte +72 is zero nothing is recorded. Once it is nonzero, the id's bit is set
            // and the step becomes 5, so later calls skip this check.
            c.V0 = mem.ReadU8(c.A2 + 72);
            if (c.V0 == 0) {
                c.A1 = c.A0 >> 3;
            }
            else {
                c.A1 = c.A0 >> 3;
                c.A0 = c.A0 & 7;
                c.V0 = 1;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU8(c.At - 16660);
                c.V0 = c.V0 << (int)((c.A0) & 31);
                c.V1 = c.V1 | c.V0;
                c.V0 = 5;
                c.At = 0x80040000;
                c.At = c.At + c.A1;
                mem.WriteU8(c.At - 16660, (byte)(c.V1));
                mem.WriteU16(c.A2 + 44, (ushort)(c.V0));
            }
        // The handler written on step 0 runs here with the entity in A0; the destroy path skips
        // this.
        l_8005458C:
            c.V0 = mem.ReadU32(c.A2 + 184);
            c.A0 = c.A2;
            c.RA = 0x80190E34;

            Dispatcher.Call(c, m, c.V0);
        l_800545F0:
            c.RA = mem.ReadU32(c.SP + 16);
            c.SP += 24;
        }

        /// <summary>
        /// Five-step entity handler, with the entity kept in S0 and the step at +44 resolved
        /// through a jump table; steps of 5 or more return at once. Step 0 initializes the entity,
        /// claims a chain of 52-byte records and reads width and height bytes from a data pointer
        /// at +124. Step 1 calls ClearImage and fills the chain with coordinates, step 2 feeds the
        /// text bytes through BlitChar and passes the buffer to LoadTPage, and step 3 shifts node y
        /// values over eight calls. Step 4 counts calls until +48 is exceeded, then destroys the
        /// entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMessageBox_rwrp(CpuContext c, IMemory m)
        {
            long product;

            var mem = (PSMemory)m;
            c.SP -= 80;
            mem.WriteU32(c.SP + 56, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 72, c.RA);
            mem.WriteU32(c.SP + 68, c.S3);
            mem.WriteU32(c.SP + 64, c.S2);
            mem.WriteU32(c.SP + 60, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = (uint)((c.V1) < 5 ? 1 : 0);
            c.V0 = c.V1 << 2;
            if ((c.V1) >= 5) {
                goto l_8004B628;
            }
            c.At = 0x80190000;
            c.At = c.At + c.V0;
            // Vanilla jump table target, at [0x80188DA0 + ((c.V1) * 4)]
            c.V0 = mem.ReadU32(c.At - 29280);
            // Known table addresses map to the five step blocks. Any other address is called
            // through Dispatcher.Call and the method returns from there.
            uint tableTarget = c.V0;
            switch (tableTarget) {
                case 0x80190E8C:
                    goto l_8004AE40;
                case 0x80190F70:
                    goto l_8004AF58;
                case 0x8019114C:
                    goto l_8004B0C8;
                case 0x80191224:
                    goto l_8004B180;
                case 0x80191328:
                    goto l_8004B3A4;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        l_8004AE40:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1100;
            c.RA = 0x80190E9C;

            InitializeEntity_rwrp(c, m);
            c.V1 = 65536;
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.A0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728;
            c.V0 = c.V0 ^ c.V1;
            // A zero limit in +48 defaults to 96; a nonzero one is kept for step 4's comparison.
            if (c.A0 != 0) {
                goto l_8004AEBC;
            }
            mem.WriteU32(c.S0 + 52, (uint)(c.V0));
            c.V0 = 96;
            mem.WriteU16(c.S0 + 48, (ushort)(c.V0));
            goto l_8004AEC0;
        l_8004AEBC:
            mem.WriteU32(c.S0 + 52, (uint)(c.V0));
        l_8004AEC0:
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14408);
            c.A1 = 3;
            c.RA = 0x80190EDC;

            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)(c.V0) >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0) {
                goto l_8004AF0C;
            }
            // On failure the step is set to 0, so the next call runs step 0 again.
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 44, (ushort)0);
            goto l_8004B628;
        l_8004AF0C:
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 8388608;
            mem.WriteU32(c.S0 + 100, c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 52, (uint)(c.V0));
            // Walks from the record itself, following each node's first word until zero, and sets
            // halfword +50 to 8 on every node.
            if (c.A1 != 0) {
                c.V0 = 8;
                do {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
                    c.A1 = mem.ReadU32(c.A1);
                } while (c.A1 != 0);
            }
            // The first byte becomes the width (+128) and the second the height (+130). The
            // pointer advances by 2 so step 2 starts at the text bytes.
            c.A0 = mem.ReadU32(c.S0 + 124);
            c.V0 = mem.ReadU8(c.A0);
            mem.WriteU16(c.S0 + 128, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.S0 + 124);
            c.V1 = mem.ReadU8(c.A0 + 1);
            c.V0 = c.V0 + 2;
            mem.WriteU32(c.S0 + 124, c.V0);
            mem.WriteU16(c.S0 + 130, (ushort)(c.V1));
            goto l_8004B628;
        l_8004AF58:
            c.A0 = c.SP + 32;
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 384;
            mem.WriteU16(c.SP + 34, (ushort)(c.V0));
            c.V0 = 64;
            mem.WriteU16(c.SP + 32, (ushort)(0));
            mem.WriteU16(c.SP + 36, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 130);
            c.A3 = 0;
            mem.WriteU16(c.SP + 38, (ushort)(c.V0));
            c.RA = 0x80190FA0;

            SoTN_main.ClearImage(c, m);
            // Rebuilds the record address from +100 and walks the chain, with A2 counting nodes
            // from 0.
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0) {
                c.A2 = 0;
                goto l_8004B05C;
            }
            c.A2 = 0;
            c.A0 = 128;
        l_8004AFCC:
            Interrupts.Poll(c, m);
            // Node 0 takes a single corner at (x - width/2, y - height/2), using the entity
            // halfwords at +2 and +6, with size bytes at +24/+25 and 417, 509 and 8 at +14, +38
            // and +50.
            if (c.A2 != 0) {
                c.V0 = 3;
            }
            else {
                c.V0 = 3;
                c.V0 = 6;
                mem.WriteU8(c.A1 + 7, (byte)(c.V0));
                c.V0 = 16;
                mem.WriteU16(c.A1 + 26, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 128);
                c.V1 = mem.ReadU16(c.S0 + 2);
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 - c.V0;
                mem.WriteU16(c.A1 + 8, (ushort)(c.V1));
                c.V0 = mem.ReadU16(c.S0 + 130);
                c.V1 = mem.ReadU16(c.S0 + 6);
                mem.WriteU8(c.A1 + 12, (byte)0);
                mem.WriteU8(c.A1 + 13, (byte)(c.A0));
                c.V0 = c.V0 >> 1;
                c.V1 = c.V1 - c.V0;
                mem.WriteU16(c.A1 + 10, (ushort)(c.V1));
                c.V0 = mem.ReadU8(c.S0 + 128);
                mem.WriteU8(c.A1 + 24, (byte)(c.V0));
                c.V1 = mem.ReadU8(c.S0 + 130);
                c.V0 = 417;
                mem.WriteU16(c.A1 + 14, (ushort)(c.V0));
                c.V0 = 509;
                mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
                c.V0 = 8;
                mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
                mem.WriteU8(c.A1 + 25, (byte)(c.V1));
                goto l_8004B03C;
            }
            // Other nodes take four (x,y) pairs at +8/+20/+32/+44, running from x - width/2 - 4 to
            // x + width/2 + 4; width 64 at x 128 gives 92 to 164. Every byte triple before a pair
            // starts at 0.
            mem.WriteU8(c.A1 + 7, (byte)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 128);
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 4;
            mem.WriteU16(c.A1 + 32, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 8, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 128);
            c.V0 = mem.ReadU16(c.S0 + 2);
            mem.WriteU8(c.A1 + 40, (byte)0);
            mem.WriteU8(c.A1 + 28, (byte)0);
            mem.WriteU8(c.A1 + 16, (byte)0);
            mem.WriteU8(c.A1 + 4, (byte)0);
            mem.WriteU8(c.A1 + 41, (byte)0);
            mem.WriteU8(c.A1 + 29, (byte)0);
            mem.WriteU8(c.A1 + 17, (byte)0);
            mem.WriteU8(c.A1 + 5, (byte)0);
            mem.WriteU8(c.A1 + 42, (byte)0);
            mem.WriteU8(c.A1 + 30, (byte)0);
            mem.WriteU8(c.A1 + 18, (byte)0);
            mem.WriteU8(c.A1 + 6, (byte)0);
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.A1 + 44, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 20, (ushort)(c.V0));
            // Node 1 sits at y - height/2 - 4 with 128 in the third byte of each triple. Later
            // nodes sit at y + height/2 + 4 with 128 in the second byte.
            c.V0 = 1;
            if (c.A2 != c.V0) {
                goto l_8004B000;
            }
            c.V1 = mem.ReadU16(c.S0 + 130);
            c.V0 = mem.ReadU16(c.S0 + 6);
            mem.WriteU8(c.A1 + 42, (byte)(c.A0));
            mem.WriteU8(c.A1 + 30, (byte)(c.A0));
            mem.WriteU8(c.A1 + 18, (byte)(c.A0));
            mem.WriteU8(c.A1 + 6, (byte)(c.A0));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 - 4;
            goto l_8004B020;
        l_8004B000:
            c.V1 = mem.ReadU16(c.S0 + 130);
            c.V0 = mem.ReadU16(c.S0 + 6);
            mem.WriteU8(c.A1 + 41, (byte)(c.A0));
            mem.WriteU8(c.A1 + 29, (byte)(c.A0));
            mem.WriteU8(c.A1 + 17, (byte)(c.A0));
            mem.WriteU8(c.A1 + 5, (byte)(c.A0));
            c.V1 = c.V1 >> 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 4;
        l_8004B020:
            mem.WriteU16(c.A1 + 46, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 34, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 22, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
            c.V0 = 508;
            mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
            c.V0 = 17;
            mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
        l_8004B03C:
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 != 0) {
                c.A2 = c.A2 + 1;
                goto l_8004AFCC;
            }
            c.A2 = c.A2 + 1;
        l_8004B05C:
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            goto l_8004B5F8;
        l_8004B0C8:
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V1 = mem.ReadU16(c.S0 + 130);
            c.V0 = c.V0 >> 1;
            product = (long)(int)(c.V0) * (long)(int)(c.V1);
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            mem.WriteU16(c.SP + 40, (ushort)(0));
            c.S2 = 0x80080000;
            c.S2 = c.S2 - 4124;
            c.S1 = c.S2;
            c.A0 = mem.ReadU32(c.S0 + 124);
            c.A2 = 0;
            c.V0 = c.LO;
            if ((int)(c.V0) <= 0) {
                goto l_8004B150;
            }
        l_8004B114:
            Interrupts.Poll(c, m);
            mem.WriteU8(c.S1, (byte)(0));
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.V1 = mem.ReadU16(c.S0 + 130);
            c.V0 = c.V0 >> 1;
            product = (long)(int)(c.V0) * (long)(int)(c.V1);
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A2 = c.A2 + 1;
            c.V0 = c.LO;
            c.V0 = (uint)((int)(c.A2) < (int)(c.V0) ? 1 : 0);
            c.S1 = c.S1 + 1;
            if (c.V0 != 0) {
                goto l_8004B114;
            }
        l_8004B150:
            c.S3 = 1;
            c.S1 = c.S2;
        l_8004B164:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 == 0) {
                c.A1 = 0;
                goto l_8004B58C;
            }
            c.A1 = 0;
            c.A1 = c.SP + 40;
            if (c.V0 != c.S3) {
                goto l_8004B59C;
            }
            // A byte of 1 resets the cursor and sets S1 to the buffer start + width*8 (512 for
            // width 64). The offset is taken from the buffer start, not the current line.
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.A0 = c.A0 + 1;
            mem.WriteU16(c.SP + 40, (ushort)(0));
            c.V0 = c.V0 << 3;
            c.S1 = c.S2 + c.V0;
            goto l_8004B164;
        l_8004B59C:
            c.A3 = mem.ReadU16(c.S0 + 128);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801911EC;

            BlitChar_rwrp(c, m);
            c.A0 = c.V0;
            goto l_8004B164;
        l_8004B58C:
            c.A0 = c.S2;
            c.V0 = 384;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 128);
            c.A2 = 0;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 130);
            c.A3 = 0;
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x8019121C;

            SoTN_main.LoadTPage(c, m);
            goto l_8004B5D8;
        l_8004B180:
            c.V0 = mem.ReadU16(c.S0 + 134);
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 134, (ushort)(c.V0));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadU32(c.At + 28652);
            if (c.A1 == 0) {
                c.A2 = 0;
                goto l_8004B358;
            }
            c.A2 = 0;
        l_8004B1C4:
            Interrupts.Poll(c, m);
            // The shift is ((height+8)*count)/8, with 7 added first so negatives round toward
            // zero; height 16 and count 3 give 9. The first node's +34/+46 take +10 plus the
            // shift, and byte +18 drops by 16 into +6 and +18.
            if (c.A2 == 0) {
                c.V0 = mem.ReadU16(c.S0 + 130);
                c.V1 = mem.ReadU16(c.S0 + 134);
                c.V0 = c.V0 + 8;
                product = (long)(int)(c.V0) * (long)(int)(c.V1);
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                if ((int)(c.V0) < 0) {
                    c.V0 = c.V0 + 7;
                }
                c.V0 = (uint)((int)(c.V0) >> 3);
                c.V1 = mem.ReadU16(c.A1 + 10);
                c.A0 = mem.ReadU8(c.A1 + 18);
                c.V1 = c.V1 + c.V0;
                c.A0 = c.A0 - 16;
                mem.WriteU16(c.A1 + 46, (ushort)(c.V1));
                mem.WriteU16(c.A1 + 34, (ushort)(c.V1));
                mem.WriteU8(c.A1 + 18, (byte)(c.A0));
                mem.WriteU8(c.A1 + 6, (byte)(c.A0));
                goto l_8004B5E8;
            }
            // Later nodes take +34 minus the shift into +10/+22, and byte +41 minus 16 into
            // +29/+41.
            c.V0 = mem.ReadU16(c.S0 + 130);
            c.V1 = mem.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 8;
            product = (long)(int)(c.V0) * (long)(int)(c.V1);
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.V0 = c.LO;
            if ((int)(c.V0) < 0) {
                c.V0 = c.V0 + 7;
            }
            c.V0 = (uint)((int)(c.V0) >> 3);
            c.V1 = mem.ReadU16(c.A1 + 34);
            c.A0 = mem.ReadU8(c.A1 + 41);
            c.V1 = c.V1 - c.V0;
            c.A0 = c.A0 - 16;
            mem.WriteU16(c.A1 + 22, (ushort)(c.V1));
            mem.WriteU16(c.A1 + 10, (ushort)(c.V1));
            mem.WriteU8(c.A1 + 41, (byte)(c.A0));
            mem.WriteU8(c.A1 + 29, (byte)(c.A0));
        l_8004B5E8:
            c.A1 = mem.ReadU32(c.A1);
            if (c.A1 != 0) {
                c.A2 = c.A2 + 1;
                goto l_8004B1C4;
            }
            c.A2 = c.A2 + 1;
        l_8004B358:
            c.V1 = mem.ReadU16(c.S0 + 134);
            c.V0 = 8;
            if (c.V1 == c.V0) {
                goto l_8004B5D8;
            }
            goto l_8004B628;
        l_8004B3A4:
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            mem.WriteU16(c.At + 28702, (ushort)(0));
            c.V0 = mem.ReadU16(c.S0 + 134);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 134, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.S0 + 134);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = (uint)((c.V0) < (c.V1) ? 1 : 0);
            if (c.V0 == 0) {
                goto l_8004B628;
            }
            c.A0 = c.S0;
            c.RA = 0x80191380;

            DestroyEntity_rwrp(c, m);
            goto l_8004B628;
        // Shared advance: resets the counter at +134 and stores step+1.
        l_8004B5D8:
            c.V0 = mem.ReadU16(c.S0 + 44);
            mem.WriteU16(c.S0 + 134, (ushort)(0));
            c.V0 = c.V0 + 1;
        l_8004B5F8:
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        l_8004B628:
            c.RA = mem.ReadU32(c.SP + 72);
            c.S3 = mem.ReadU32(c.SP + 68);
            c.S2 = mem.ReadU32(c.SP + 64);
            c.S1 = mem.ReadU32(c.SP + 60);
            c.S0 = mem.ReadU32(c.SP + 56);
            c.SP += 80;
        }

        /// <summary>
        /// Walks halfword pairs (dx, dy) from A0 until a dx equal to 255. For each pair it calls
        /// the routine at the address stored in 0x80040000-14404 with a point and the buffer SP+16.
        /// The point comes from the object whose pointer is at 0x80070000-15432: x is its +2
        /// halfword plus dx when A1's low byte is nonzero and minus dx when it is zero, and y is
        /// its +6 halfword plus dy, both truncated to signed 16 bits. Bit 0 of the buffer's first
        /// word is shifted into S1, and V0 returns the low 8 bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckColliderOffsets_rwrp(CpuContext c, IMemory m)
        {
            // $a0 = array
            // $a1 = num
            // $v0 = bit flags of the offsets that hit

            var mem = (PSMemory)m;
            c.SP -= 88;
            mem.WriteU32(c.SP + 72, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 76, c.S1);
            c.S1 = 0;
            mem.WriteU32(c.SP + 80, c.S2);
            c.S2 = c.A1;
            // V0 holds the 255 terminator for the loop-head compare and is reloaded after every
            // pair.
            c.V0 = 255;
            mem.WriteU32(c.SP + 84, c.RA);

            goto l_8005A040;
        l_8005A024:
            Interrupts.Poll(c, m);
            if (c.V0 == 0) {
                goto l_8005A058;
            }
            // Shifting before each test moves earlier pairs into higher bits. Example: two pairs
            // where only the first hits give 1, then 2, so 2 is returned.
            c.S1 = c.S1 << 1;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V0 = mem.ReadU16(c.V0 + 2);
            c.S0 = c.S0 + 2;
            c.V0 = c.V0 + c.A0;
            goto l_8005A07C;
        l_8005A040:
            c.V1 = (uint)(short)(mem.ReadU16(c.S0));
            c.A0 = mem.ReadU16(c.S0);
            if (c.V1 != c.V0) {
                c.V0 = c.S2 & 255;
                goto l_8005A024;
            }
            c.V0 = c.S2 & 255;
            goto l_8005A0E4;
        l_8005A058:
            c.S1 = c.S1 << 1;
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = mem.ReadU16(c.S0);
            c.V0 = mem.ReadU16(c.V0 + 2);
            c.S0 = c.S0 + 2;
            c.V0 = c.V0 - c.V1;
        l_8005A07C:
            c.A0 = c.V0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)(c.A0) >> 16);

            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.A2 = c.SP + 16;
            c.A1 = mem.ReadU16(c.V0 + 6);
            c.V0 = mem.ReadU16(c.S0);
            c.A3 = 0;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14404);
            c.RA = 0x80191444;

            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            // Both branches step S0 past dy; only a set bit 0 records a hit.
            if (c.V0 == 0) {
                goto l_8005A0D4;
            }
            c.S0 = c.S0 + 2;
            c.S1 = c.S1 | 1;
            goto l_8005A0DC;
        l_8005A0D4:
            c.S0 = c.S0 + 2;
        l_8005A0DC:
            c.V0 = 255;
            goto l_8005A040;
        l_8005A0E4:
            c.V0 = c.S1 & 255;
            c.RA = mem.ReadU32(c.SP + 84);
            c.S2 = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP += 88;
        }

        /// <summary>
        /// Entity handler that follows a parent whose pointer is at +128. Step 0 initializes from
        /// the descriptor at 0x80180000+1148, saves the parent's +38 halfword in +140 and falls
        /// into step 1 in the same call; other steps return unchanged. Step 1 spawns a child every
        /// sixth call and copies the parent's +2 and +6 halfwords into its own. It destroys itself
        /// once the parent's +38 no longer matches the saved value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityUnkId13_rwrp(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP -= 32;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 44);
            if (c.V1 == 0) {
                c.V0 = 1;
            }
            else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto l_eu13_ret;
                }
                goto l_eu13_0;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 1148;
            c.RA = 0x801914D4;

            InitializeEntity_rwrp(c, m);
            c.V0 = mem.ReadU32(c.S0 + 128);
            c.V0 = mem.ReadU16(c.V0 + 38);
            mem.WriteU16(c.S0 + 140, (ushort)(c.V0));
        l_eu13_0:
            c.V0 = mem.ReadU8(c.S0 + 124);
            c.V1 = c.V0 + 1;
            c.V0 = (uint)((c.V0) < 5 ? 1 : 0);
            mem.WriteU8(c.S0 + 124, (byte)(c.V1));
            if (c.V0 != 0) {
                goto l_800544B8;
            }
            // AllocEntity gets two addresses 6016 bytes apart and returns 0 when it finds nothing;
            // the counter is reset either way.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x80191510;

            AllocEntity_rwrp(c, m);
            c.S1 = c.V0;
            // A0=2 is loaded before the null test as CreateEntityFromEntity's first argument, with
            // this entity in A1 and the new one in A2.
            c.A0 = 2;
            if (c.S1 == 0) {
                goto l_800544B0;
            }
            c.A1 = c.S0;
            c.A2 = c.S1;
            c.RA = 0x80191528;

            CreateEntityFromEntity_rwrp(c, m);
            // The child gets 2 at +38, a handler address at +40 and a copy of this entity's +48.
            c.V0 = 2;
            mem.WriteU16(c.S1 + 38, (ushort)(c.V0));
            c.V0 = 0x80190000;
            c.V0 = c.V0 - 2028;
            mem.WriteU32(c.S1 + 40, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48);
            mem.WriteU16(c.S1 + 48, (ushort)(c.V0));
        l_800544B0:
            mem.WriteU8(c.S0 + 124, (byte)(0));
        l_800544B8:
            c.V0 = mem.ReadU32(c.S0 + 128);
            c.V1 = mem.ReadU32(c.S0 + 128);
            c.V0 = mem.ReadU16(c.V0 + 2);
            mem.WriteU16(c.S0 + 2, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.V1 + 6);
            c.V1 = mem.ReadU32(c.S0 + 128);
            mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
            c.V1 = mem.ReadU16(c.V1 + 38);
            // A mismatch with the value saved on step 0 destroys the entity after its position has
            // been copied.
            c.V0 = mem.ReadU16(c.S0 + 140);
            if (c.V1 == c.V0) {
                goto l_eu13_ret;
            }
            c.A0 = c.S0;
            c.RA = 0x80191588;

            DestroyEntity_rwrp(c, m);
        l_eu13_ret:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP += 32;
        }
    }
}
