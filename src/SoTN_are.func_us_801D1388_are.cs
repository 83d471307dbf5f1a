/*
 * Drives an expanding wave made of four-corner primitives that are kept in a linked list. Each
 * primitive's first word points to the next node, and that node's bytes +36, +37, +40 and +41 hold
 * the primitive's stage, spawn flag, chain count and routing flag. EntityArmorLordFireWave_are
 * sets up the list on its first call and seeds one primitive. On later calls it walks the list and
 * hands each active primitive to func_us_801D1184_are or func_us_801D1388_are.
 * func_us_801D1388_are moves a primitive through three stages, spawns more primitives from the
 * list at +124 of the structure named by a global pointer, and may create one entity per node near
 * a global position.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
namespace Recompiled {
    public static partial class SoTN_are
    {
        /// <summary>
        /// Updates the primitive passed in A0, which is kept in S0. The stage byte of the linked
        /// node chooses the work. Stage 0 places the corners, colours and byte pairs. Stage 1
        /// widens the shape on each call. Stage 2 fades and shrinks it, then resets the stage.
        /// Other values do nothing here. Every path ends at L13, where a proximity check may create
        /// an entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D1388_are(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            // Reserves a 72-byte frame and saves S0, S1 and RA at +56, +60 and +64; they are
            // restored at L17. SP+16 receives the result word of the indirect call in stage 1.
            c.SP = c.SP - 72u;
            a.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            c.V0 = 2863267840u;
            c.A0 = 2147745792u;
            c.A0 = a.ReadU32(c.A0 - 13928u);
            c.V0 = c.V0 | 43691u;
            ulong t0;
            // Multiplying by 0xAAAAAAAB and shifting HI right by 1 divides the global counter by 3
            // without a divide instruction. For 9 the quotient is 3, and 3*3 equals 9, so the swap
            // runs. For 7 the quotient is 2, and 6 differs from 7, so it is skipped. The swap
            // therefore happens on every third counter value.
            t0 = (ulong)(c.A0) * (ulong)(c.V0);
            c.LO = (uint)(t0);
            c.HI = (uint)(t0 >> 32);
            a.WriteU32(c.SP + 64u, c.RA);
            a.WriteU32(c.SP + 60u, c.S1);
            c.V1 = c.HI;
            c.V1 = c.V1 >> 1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            if (c.A0 != c.V0) {
                goto L0;
            }
            // Swaps the bytes at +12 and +24 and mirrors them into +36 and +48, so +36 ends up
            // with the old +24 value and +48 with the old +12 value.
            c.V0 = a.ReadU8(c.S0 + 24u);
            c.V1 = a.ReadU8(c.S0 + 12u);
            a.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S0 + 12u);
            a.WriteU8(c.S0 + 24u, (byte)c.V1);
            c.V1 = a.ReadU8(c.S0 + 24u);
            a.WriteU8(c.S0 + 36u, (byte)c.V0);
            a.WriteU8(c.S0 + 48u, (byte)c.V1);
            L0: ;
            c.V0 = a.ReadU32(c.S0);
            c.V1 = a.ReadU8(c.V0 + 36u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                goto L2;
            }
            // Stage 1 was already taken above, so only 0 reaches L1 here. A stage of 2 goes to
            // L18, and values above 2 skip straight to L13.
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    goto L1;
                }
                c.V0 = 20u;
                goto L13;
            }
            c.V0 = 2u;
            if (c.V1 != c.V0) {
                goto L13;
            }
            goto L18;
        L1:
            c.V0 = 20u;
            // Stage 0 writes fixed byte values. The 208 stored in +13/+25/+37/+49 is where the +37
            // counter starts; stages 1 and 2 then step it up and down.
            a.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 224u;
            a.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V1 = a.ReadU8(c.S0 + 12u);
            c.V0 = 239u;
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.A0 = a.ReadU8(c.S0 + 24u);
            c.A1 = a.ReadU16(c.S0 + 34u);
            c.A2 = a.ReadU16(c.S0 + 46u);
            c.V0 = 208u;
            a.WriteU8(c.S0 + 13u, (byte)c.V0);
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            a.WriteU8(c.S0 + 37u, (byte)c.V0);
            a.WriteU8(c.S0 + 49u, (byte)c.V0);
            a.WriteU8(c.S0 + 36u, (byte)c.V1);
            c.V1 = a.ReadU16(c.S0 + 32u);
            c.V0 = 112u;
            // Sets all twelve colour bytes (+4..+6, +16..+18, +28..+30, +40..+42) to 112.
            a.WriteU8(c.S0 + 6u, (byte)c.V0);
            a.WriteU8(c.S0 + 5u, (byte)c.V0);
            a.WriteU8(c.S0 + 4u, (byte)c.V0);
            a.WriteU8(c.S0 + 18u, (byte)c.V0);
            a.WriteU8(c.S0 + 17u, (byte)c.V0);
            a.WriteU8(c.S0 + 16u, (byte)c.V0);
            a.WriteU8(c.S0 + 30u, (byte)c.V0);
            a.WriteU8(c.S0 + 29u, (byte)c.V0);
            a.WriteU8(c.S0 + 28u, (byte)c.V0);
            a.WriteU8(c.S0 + 42u, (byte)c.V0);
            a.WriteU8(c.S0 + 41u, (byte)c.V0);
            a.WriteU8(c.S0 + 40u, (byte)c.V0);
            a.WriteU8(c.S0 + 48u, (byte)c.A0);
            c.A0 = a.ReadU16(c.S0 + 44u);
            c.A3 = 2147942400u;
            c.A3 = a.ReadU32(c.A3 - 15432u);
            c.V0 = 538u;
            a.WriteU16(c.S0 + 14u, (ushort)c.V0);
            // Copies the third and fourth corners onto the first two: +8/+10 take +32/+34 and
            // +20/+22 take +44/+46. The shape therefore starts with zero width.
            a.WriteU16(c.S0 + 10u, (ushort)c.A1);
            a.WriteU16(c.S0 + 22u, (ushort)c.A2);
            a.WriteU16(c.S0 + 8u, (ushort)c.V1);
            a.WriteU16(c.S0 + 20u, (ushort)c.A0);
            c.V0 = a.ReadU16(c.A3 + 36u);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = 55u;
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            // L7 increments the stage byte, so the next call runs stage 1.
            goto L7;
        L2:
            c.V0 = a.ReadU8(c.S0 + 37u);
            c.V1 = a.ReadU16(c.S0 + 10u);
            c.V0 = c.V0 + 2u;
            a.WriteU8(c.S0 + 37u, (byte)c.V0);
            a.WriteU8(c.S0 + 49u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + 22u);
            c.V1 = c.V1 - 2u;
            a.WriteU16(c.S0 + 10u, (ushort)c.V1);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            c.V0 = c.V0 - 2u;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 20u);
            // When the global structure's +20 flag is zero, +44 decreases by 1 per call; otherwise
            // it increases by 1. +20 is then copied from +44, so the two right-hand corners share
            // one x value.
            if (c.V0 != 0u) {
                goto L4;
            }
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 - 1u;
            goto L5;
        L4:
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
        L5:
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            // Makes an indirect call through a function address held in a global word. A0 is the
            // sign-extended +44, A1 is +46 plus 1 sign-extended from 16 bits, A2 is the stack
            // buffer and A3 is 0. If bit 0 of the result word is clear, the node's +40 count is
            // zeroed and the stage advances to 2 at once.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A1 = a.ReadU16(c.S0 + 46u);
            c.A0 = (uint)(short)a.ReadU16(c.S0 + 44u);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.A1 = c.A1 + 1u;
            c.A1 = c.A1 << 16;
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404u);
            c.A1 = (uint)((int)(c.A1) >> 16);
            c.RA = 2149361552u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) {
                goto L6;
            }
            c.V0 = 224u;
            c.V0 = a.ReadU32(c.S0);
            a.WriteU8(c.V0 + 40u, (byte)0);
            goto L3;
        L6:
            c.V0 = 224u;
            c.V1 = a.ReadU8(c.S0 + 37u);
            if (c.V1 != c.V0) {
                goto L8;
            }
            c.V0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU8(c.V0 + 40u);
            if (c.V0 == 0u) {
                goto L8;
            }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A0 = a.ReadU32(c.V0 + 124u);
            c.A1 = 2u;
            c.RA = 2149361648u;
            FindFirstUnkPrim2_are(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u) {
                goto L8;
            }
            c.A0 = c.S1;
            c.RA = 2149361668u;
            UnkPolyFunc2_are(c, m);
            c.V0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU8(c.V0 + 40u);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = c.V0 + 255u;
            a.WriteU8(c.V1 + 40u, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V0 = a.ReadU16(c.V0 + 20u);
            // Places the copy's +32 and +44 eight units either side of this primitive's +44, in an
            // order set by the direction flag. Both of its y values take this primitive's +46.
            if (c.V0 != 0u) {
                goto L9;
            }
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = c.V0 + 8u;
            c.V0 = c.V0 - 8u;
            goto L10;
        L9:
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = c.V0 - 8u;
            c.V0 = c.V0 + 8u;
        L10:
            a.WriteU16(c.S1 + 32u, (ushort)c.V1);
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 46u);
            a.WriteU16(c.S1 + 34u, (ushort)c.V0);
            a.WriteU16(c.S1 + 46u, (ushort)c.V0);
        L8:
            c.V0 = a.ReadU8(c.S0 + 37u);
            c.V0 = (uint)(c.V0 < 254u ? 1 : 0);
            if (c.V0 != 0u) {
                goto L13;
            }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.A0 = a.ReadU32(c.V0 + 124u);
            c.A1 = 2u;
            c.RA = 2149361824u;
            FindFirstUnkPrim2_are(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0u) {
                goto L3;
            }
            c.A0 = c.S1;
            c.RA = 2149361844u;
            UnkPolyFunc2_are(c, m);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = 1u;
            a.WriteU8(c.V1 + 41u, (byte)c.V0);
            c.RA = 2149361860u;
            Random_are(c, m);
            c.V1 = a.ReadU32(c.S1);
            c.V0 = c.V0 & 1u;
            a.WriteU8(c.V1 + 40u, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V0 = a.ReadU16(c.V0 + 20u);
            if (c.V0 != 0u) {
                goto L11;
            }
            c.V0 = a.ReadU16(c.S0 + 20u);
            c.V0 = c.V0 + 16u;
            goto L12;
        L11:
            c.V0 = a.ReadU16(c.S0 + 20u);
            c.V0 = c.V0 - 16u;
        L12:
            a.WriteU16(c.S1 + 8u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 22u);
            c.V0 = c.V0 + 16u;
            a.WriteU16(c.S1 + 10u, (ushort)c.V0);
        L3:
            c.V1 = a.ReadU32(c.S0);
        // Increments the node's stage byte. This runs after stage 0, when bit 0 was clear, and at
        // the end of stage 1.
        L7:
            c.V0 = a.ReadU8(c.V1 + 36u);
            c.V0 = c.V0 + 1u;
            a.WriteU8(c.V1 + 36u, (byte)c.V0);
            goto L13;
        L18:
            c.A1 = a.ReadU8(c.S0 + 37u);
            c.T0 = a.ReadU16(c.S0 + 10u);
            c.V0 = a.ReadU8(c.S0 + 5u);
            c.V1 = a.ReadU8(c.S0 + 6u);
            c.V0 = c.V0 + 252u;
            a.WriteU8(c.S0 + 5u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + 22u);
            c.V1 = c.V1 + 254u;
            a.WriteU8(c.S0 + 6u, (byte)c.V1);
            c.V1 = a.ReadU8(c.S0 + 4u);
            c.A0 = a.ReadU8(c.S0 + 5u);
            c.A2 = a.ReadU8(c.S0 + 6u);
            c.A1 = c.A1 - 1u;
            a.WriteU8(c.S0 + 37u, (byte)c.A1);
            c.A3 = a.ReadU8(c.S0 + 37u);
            c.T0 = c.T0 + 1u;
            a.WriteU8(c.S0 + 49u, (byte)c.A1);
            a.WriteU16(c.S0 + 10u, (ushort)c.T0);
            c.V0 = c.V0 + 1u;
            // Entering at 254, the counter takes 45 calls to fall below 210. At that point
            // UnkPolyFunc0_are receives the primitive and the stage resets to 0.
            c.A3 = (uint)(c.A3 < 210u ? 1 : 0);
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            a.WriteU8(c.S0 + 40u, (byte)c.V1);
            a.WriteU8(c.S0 + 28u, (byte)c.V1);
            a.WriteU8(c.S0 + 16u, (byte)c.V1);
            a.WriteU8(c.S0 + 41u, (byte)c.A0);
            a.WriteU8(c.S0 + 29u, (byte)c.A0);
            a.WriteU8(c.S0 + 17u, (byte)c.A0);
            a.WriteU8(c.S0 + 42u, (byte)c.A2);
            a.WriteU8(c.S0 + 30u, (byte)c.A2);
            if (c.A3 == 0u) {
                goto L14;
            }
            a.WriteU8(c.S0 + 18u, (byte)c.A2);
            c.A0 = c.S0;
            c.RA = 2149362104u;
            UnkPolyFunc0_are(c, m);
            c.V0 = a.ReadU32(c.S0);
            a.WriteU8(c.V0 + 36u, (byte)0);
            goto L13;
        L14:
            a.WriteU8(c.S0 + 18u, (byte)c.A2);
            // Fallthrough
        L13:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V0 = a.ReadU16(c.V0 + 20u);
            if (c.V0 == 0u) {
                goto L15;
            }
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 13274u);
            c.V0 = c.V0 - c.V1;
            goto L16;
        L15:
            c.V0 = 2147942400u;
            c.V0 = a.ReadU16(c.V0 + 13274u);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 - c.V1;
        L16:
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)(c.V0) >> 16);
            // Creates an entity only when 0 < distance < 16 and the node's +37 flag is still zero.
            // For example, a distance of 10 creates one, while 0 or 16 does not.
            if ((int)(c.V1) <= 0) {
                goto L17;
            }
            c.V0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU8(c.V0 + 37u);
            if (c.V0 != 0u) {
                c.V0 = (uint)((int)(c.V1) < 16 ? 1 : 0);
                goto L17;
            }
            c.V0 = (uint)((int)(c.V1) < 16 ? 1 : 0);
            if (c.V0 == 0u) {
                goto L17;
            }
            // AllocEntity_are searches a slot range whose end lies 6016 bytes past its start. A
            // null result ends the call.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149362248u;
            AllocEntity_are(c, m);
            c.S1 = c.V0;
            c.A0 = 57u;
            if (c.S1 == 0u) {
                goto L17;
            }
            c.A1 = c.S1;
            c.RA = 2149362268u;
            // CreateEntityFromCurrentEntity_are receives 57 in A0 and the new slot in A1. The new
            // entity then takes +2 from +44, +6 from +10 and +20 from the direction flag.
            CreateEntityFromCurrentEntity_are(c, m);
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432u);
            a.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 10u);
            a.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 20u);
            a.WriteU16(c.S1 + 20u, (ushort)c.V0);
            // Byte +71 becomes (+34 − +10) / 2, rounded toward zero. Adding the sign bit before
            // the arithmetic shift turns −7 into −3 rather than −4, while 20 gives 10.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 34u);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 10u);
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)(c.V0) >> 1);
            a.WriteU8(c.S1 + 71u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 71u);
            // The new entity keeps this primitive in +124 and gets +18 = byte +71 plus 8. The byte
            // is read back as unsigned, so 10 gives 18. Setting the node's +37 to 1 stops the node
            // from creating a second entity.
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 + 8u;
            a.WriteU16(c.S1 + 18u, (ushort)c.V0);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = 1u;
            a.WriteU8(c.V1 + 37u, (byte)c.V0);
        L17:
            c.RA = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
            return;
        }

        /// <summary>
        /// Runs the entity passed in A0, which is kept in S1, according to its +44 step. Step 0
        /// initializes the entity and seeds the list, then falls into the update in the same call.
        /// Step 1 runs only the update. Other values return at once. The update walks the list at
        /// +124 and counts calls in +128 until the entity is destroyed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityArmorLordFireWave_are(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == 0u) {
                goto L0;
            }
            if (c.V1 != c.V0) {
                goto L12;
            }
            goto L1;
        L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2748u;
            c.RA = 2149362460u;
            InitializeEntity_are(c, m);
            c.A0 = 4u;
            a.WriteU16(c.S1 + 128u, (ushort)0);
            // Makes an indirect call through a global function address with A0 = 4 and A1 = 26.
            // The sign-extended 16-bit result is an index, and −1 sends the entity straight to
            // DestroyEntity_are.
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408u);
            c.A1 = 26u;
            c.RA = 2149362488u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)(c.V0) >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0) {
                goto L2;
            }
            c.V0 = c.A0 << 1;
            goto L3;
        L2:
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            a.WriteU32(c.S1 + 100u, c.A0);
            a.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S1 + 52u, c.V0);
            if (c.S0 == 0u) {
                goto L4;
            }
            c.V0 = 8u;
            // Walks the list through each node's first word until that word is zero, setting +50
            // to 8 and clearing +43 in every node. Poll is called once per pass.
            L5: ;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU16(c.S0 + 50u, (ushort)c.V0);
            a.WriteU8(c.S0 + 43u, (byte)0);
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 != 0u) {
                goto L5;
            }
            // Fallthrough
        L4:
            c.A0 = a.ReadU32(c.S1 + 124u);
            c.A1 = 2u;
            c.RA = 2149362604u;
            FindFirstUnkPrim2_are(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                goto L1;
            }
            c.A0 = c.S0;
            c.RA = 2149362624u;
            UnkPolyFunc2_are(c, m);
            // Seeds the primitive. +32 takes the entity's +2, and +44 lies 32 to one side, chosen
            // by +20 (minus when zero). Both y values take +6 plus 40. Its node gets count +40 = 5
            // and +41 = 0, so the walker sends it to func_us_801D1388_are.
            c.V1 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.S0 + 32u, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u) {
                goto L6;
            }
            c.V0 = c.V1 + 32u;
            c.V0 = c.V1 - 32u;
            goto L7;
        L6:
            c.V0 = c.V1 + 32u;
        L7:
            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            c.V1 = a.ReadU32(c.S0);
            c.V0 = c.V0 + 40u;
            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            c.V0 = 5u;
            a.WriteU8(c.V1 + 40u, (byte)c.V0);
            c.V0 = a.ReadU32(c.S0);
            a.WriteU8(c.V0 + 41u, (byte)0);
            L1: ;
            c.S0 = a.ReadU32(c.S1 + 124u);
            if (c.S0 == 0u) {
                goto L8;
            }
            L9: ;
            // Only nodes with bit 3 of +43 set are processed. A nonzero +41 in the linked node
            // selects func_us_801D1184_are, and zero selects func_us_801D1388_are.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 8u;
            if (c.V0 == 0u) {
                goto L10;
            }
            c.V0 = a.ReadU32(c.S0);
            c.V0 = a.ReadU8(c.V0 + 41u);
            if (c.V0 == 0u) {
                goto L11;
            }
            c.A0 = c.S0;
            c.RA = 2149362768u;
            func_us_801D1184_are(c, m);
            goto L10;
        L11:
            c.A0 = c.S0;
            c.RA = 2149362784u;
            func_us_801D1388_are(c, m);
            L10: ;
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 != 0u) {
                goto L9;
            }
            // Fallthrough
        L8:
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V1 = c.V0 + 1u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V0 = (uint)((int)(c.V0) < 257 ? 1 : 0);
            if (c.V0 != 0u) {
                a.WriteU16(c.S1 + 128u, (ushort)c.V1);
                goto L12;
            }
            a.WriteU16(c.S1 + 128u, (ushort)c.V1);
            L3: ;
            c.A0 = c.S1;
            c.RA = 2149362840u;
            DestroyEntity_are(c, m);
            L12: ;
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityArmorLordUnused_are(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        }
    }
}
