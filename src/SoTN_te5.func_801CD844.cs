/*
 * Runs one frame of a step-driven entity whose record pointer arrives in A0. The step halfword at
 * +44 picks one of ten handlers through an address table. Each handler updates the entity and a
 * chain of records reached through the pointer at +124, where each record's first word points to a
 * companion structure. Step 0 sets up two record/companion pairs with angled velocities. Steps 1–7
 * animate, move and mirror them and spawn child entities, and steps 8–9 hand the stored index to a
 * table function and count down to destruction. Several steps fall through into the next one in
 * the same frame, and most paths end in a common tail that derives offsets from the first record,
 * calls TE5_ent21Helper and spawns entities along a range.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_te5
{
    /// <summary>
    /// The entity pointer passed in A0 is copied to S5 and stays there for the whole call. All
    /// field offsets below are relative to it unless a record is named.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CD844(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Opens a 112-byte frame. RA and S0–S7 are stored in it and reloaded at L_Return before SP
        // is restored.
        c.SP -= 112u;
        p.WriteU32(c.SP + 92u, c.S5);
        c.S5 = c.A0;
        p.WriteU32(c.SP + 104u, c.RA);
        p.WriteU32(c.SP + 100u, c.S7);
        p.WriteU32(c.SP + 96u, c.S6);
        p.WriteU32(c.SP + 88u, c.S4);
        p.WriteU32(c.SP + 84u, c.S3);
        p.WriteU32(c.SP + 80u, c.S2);
        p.WriteU32(c.SP + 76u, c.S1);
        p.WriteU32(c.SP + 72u, c.S0);
        // The step at +44 is copied to a fixed global halfword before dispatch, so that copy holds
        // the step this frame started in, not any step it advances to.
        c.V0 = p.ReadU16(c.S5 + 44u);
        c.At = 2147942400u;
        p.WriteU16(c.At - 15806u, (ushort)c.V0);
        c.V1 = p.ReadU16(c.S5 + 44u);
        // Only steps 0 to 9 go through the table. A larger step skips directly to the common tail.
        c.V0 = c.V1 < 10 ? 1u : 0u;
        if (c.V0 != 0)
        {
            // The step times four indexes a table of 32-bit code addresses. For example, step 3
            // reads the word 12 bytes past the table base.
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At += c.V0;
            c.V0 = p.ReadU32(c.At - 14024u);
            // The loaded address is matched against the handler labels, which are laid out in step
            // order. Several handlers fall through into the next one on the same frame.
            switch (c.V0)
            {
                case 2149374120u: goto L_801CD8A8;
                case 2149374680u: goto L_801CDAD8;
                case 2149375100u: goto L_801CDC7C;
                case 2149375428u: goto L_801CDDC4;
                case 2149375692u: goto L_801CDECC;
                case 2149375812u: goto L_801CDF44;
                case 2149376016u: goto L_801CE010;
                case 2149376132u: goto L_801CE084;
                case 2149376356u: goto L_801CE164;
                case 2149376408u: goto L_801CE198;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            // Step 0. It initializes the entity from a fixed data block and picks an angle of
            // 1536, or -1536 when halfword +20 is non-zero. Field +86 is cleared either way.
            L_801CD8A8:
            c.A0 = 2149056512u;
            c.A0 += 2180u;
            c.S6 = 1536u;
            c.RA = 2149374136u;
            TE5_InitializeEntity(c, m);
            c.V0 = p.ReadU16(c.S5 + 20u);
            if (c.V0 == 0u)
            {
                p.WriteU16(c.S5 + 86u, (ushort)0);
            }
            else
            {
                p.WriteU16(c.S5 + 86u, (ushort)0);
                c.S6 = 4294965760u;
            }
            // Shifting left and then arithmetically right by 16 sign-extends the low half, so
            // 4294965760 becomes -1536 in S7 while 1536 stays 1536.
            c.V0 = c.S6 << 16;
            c.S7 = (uint)((int)c.V0 >> 16);
            c.A0 = c.S7;
            c.RA = 2149374172u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S7;
            // Entity +8 and +12 receive the negated rsin and rcos results times 64 (a shift by 6).
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 << 6;
            p.WriteU32(c.S5 + 8u, c.V0);
            c.RA = 2149374192u;
            SoTN_main.rcos(c, m);
            c.A0 = 4u;
            c.V0 = 0u - c.V0;
            c.V0 = c.V0 << 6;
            p.WriteU32(c.S5 + 12u, c.V0);
            p.WriteU16(c.S5 + 148u, (ushort)c.S6);
            // A function pointer from a fixed table slot is called with 4 and 6. Its 16-bit
            // result, sign-extended, is used as an index, and -1 sends the entity straight to
            // destruction.
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14668u);
            c.A1 = 6u;
            c.RA = 2149374232u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A1 == c.V0)
            {
                c.V0 = c.A1 << 1;
                goto L_Destroy;
            }
            // These shifts and adds compute 52 times the index: 2a+a = 3a, times 4 gives 12a, plus
            // a gives 13a, times 4 gives 52a. Index 2 therefore gives an offset of 104 from the
            // array base.
            c.V0 = c.A1 << 1;
            c.V0 += c.A1;
            c.V0 = c.V0 << 2;
            c.V0 += c.A1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 27292u;
            c.S4 = c.V0 + c.V1;
            c.A0 = c.S4;
            c.V0 = p.ReadU32(c.S5 + 52u);
            c.V1 = 8388608u;
            // The index is kept at +100 for the call in step 8, and the record pointer at +124 for
            // every later step and the common tail. Bit 23 (8388608) is set in the flag word at
            // +52.
            p.WriteU32(c.S5 + 100u, c.A1);
            p.WriteU32(c.S5 + 124u, c.S4);
            c.V0 |= c.V1;
            p.WriteU32(c.S5 + 52u, c.V0);
            c.RA = 2149374312u;
            // TE5_UnkPolyFunc2 prepares the first record. S1, S2 and S3 hold 368, 26 and 24 so the
            // same values can be written again into the second record.
            TE5_UnkPolyFunc2(c, m);
            c.S2 = 26u;
            c.S1 = 368u;
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = 0u - c.S6;
            p.WriteU16(c.S4 + 26u, (ushort)c.S2);
            p.WriteU16(c.S4 + 14u, (ushort)c.S1);
            // The companion receives the negated angle, the values 24 and 64, and the entity's +2
            // and +6 halfwords as its +20 and +10.
            p.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.V0 = p.ReadU32(c.S4 + 0u);
            c.S3 = 24u;
            p.WriteU16(c.V0 + 28u, (ushort)c.S3);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = 64u;
            p.WriteU16(c.V1 + 30u, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.S5 + 2u);
            p.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.S5 + 6u);
            c.A0 = c.S7;
            p.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.RA = 2149374400u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S7;
            // V0 minus 8·V0 is -7·V0, and shifting left by 3 gives -56 times the rsin result. For
            // example, 100 becomes -5600 in the companion's +12, and the rcos result goes to +16
            // the same way.
            c.V1 = c.V0 << 3;
            c.V0 -= c.V1;
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = c.V0 << 3;
            p.WriteU32(c.V1 + 12u, c.V0);
            c.RA = 2149374428u;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 3;
            c.V0 -= c.V1;
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = c.V0 << 3;
            p.WriteU32(c.V1 + 16u, c.V0);
            c.V0 = p.ReadU16(c.S5 + 36u);
            // The value 51 is written to +50 of both records, and each record's +38 copies entity
            // +36.
            c.S0 = 51u;
            p.WriteU16(c.S4 + 50u, (ushort)c.S0);
            p.WriteU16(c.S4 + 38u, (ushort)c.V0);
            // Two reads through the first word step past the first record and its companion to the
            // next record, which becomes the second record.
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.A0 = c.S4;
            c.RA = 2149374484u;
            TE5_UnkPolyFunc2(c, m);
            c.V0 = p.ReadU32(c.S4 + 0u);
            // The companion's +26 first gets S6 and is then overwritten with 2048 minus S6. For
            // the positive angle that is 2048 − 1536 = 512.
            p.WriteU16(c.V0 + 26u, (ushort)c.S6);
            c.V0 = 2048u;
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 -= c.S6;
            p.WriteU16(c.S4 + 26u, (ushort)c.S2);
            p.WriteU16(c.S4 + 14u, (ushort)c.S1);
            p.WriteU16(c.V1 + 26u, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = 16u;
            p.WriteU16(c.V1 + 28u, (ushort)c.V0);
            c.V0 = p.ReadU32(c.S4 + 0u);
            p.WriteU16(c.V0 + 30u, (ushort)c.S3);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.S5 + 2u);
            p.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.S5 + 6u);
            c.A0 = c.S7;
            p.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.RA = 2149374580u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S7;
            // The second companion's velocity is the negated rsin/rcos result times 64, the same
            // scale used for the entity.
            c.V0 = 0u - c.V0;
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = c.V0 << 6;
            p.WriteU32(c.V1 + 12u, c.V0);
            c.RA = 2149374604u;
            SoTN_main.rcos(c, m);
            c.V0 = 0u - c.V0;
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = c.V0 << 6;
            p.WriteU32(c.V1 + 16u, c.V0);
            c.V0 = p.ReadU16(c.S5 + 36u);
            p.WriteU16(c.S4 + 50u, (ushort)c.S0);
            p.WriteU16(c.S4 + 38u, (ushort)c.V0);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.S4 = p.ReadU32(c.S4 + 0u);
            // Every record after the two configured ones has +50 set to 8, up to a null first
            // word. Interrupts.Poll runs on each pass of this loop.
            if (c.S4 != 0u)
            {
                c.V0 = 8u;
                do
                {
                    Interrupts.Poll(c, m);
                    p.WriteU16(c.S4 + 50u, (ushort)c.V0);
                    c.S4 = p.ReadU32(c.S4 + 0u);
                } while (c.S4 != 0u);
            }
            else
            {
                c.V0 = 8u;
            }
            // Clearing +164 keeps the common tail from calling TE5_ent21Helper until step 2 stores
            // a record there. Step 0 then falls directly into step 1.
            p.WriteU32(c.S5 + 164u, 0u);
            // Step 1. Counter +136 is incremented each frame. On even counts, bit value 8 of the
            // first companion's +30 is toggled, so it alternates every other frame.
            L_801CDAD8:
            c.RA = 2149374688u;
            func_801C1AA4(c, m);
            c.V0 = p.ReadU16(c.S5 + 136u);
            c.V0 += 1u;
            p.WriteU16(c.S5 + 136u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S5 + 136u);
            c.S4 = p.ReadU32(c.S5 + 124u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V1 = p.ReadU32(c.S4 + 0u);
                c.V0 = p.ReadU16(c.V1 + 30u);
                c.V0 ^= 8u;
                p.WriteU16(c.V1 + 30u, (ushort)c.V0);
            }
            c.A0 = 2149056512u;
            c.A0 += 6488u;
            c.A1 = c.S4;
            c.RA = 2149374764u;
            TE5_UpdateAnimation(c, m);
            c.A0 = c.S4;
            c.RA = 2149374772u;
            TE5_UnkPrimHelper(c, m);
            // The multiply keeps the product's high word; after subtracting the sign bit, that is
            // the counter divided by 3, and A0 minus three times it is the remainder. For counter
            // 6 the high word is 2 and 6 − 6 = 0, so the second companion's +30 is incremented.
            c.V1 = 1431633920u;
            c.V0 = p.ReadU16(c.S5 + 136u);
            c.V1 |= 21846u;
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            long product = (long)(int)c.A0 * (long)(int)c.V1;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            // S4 moves to the second record before the branch, so the mod-3 and mod-4 updates and
            // the second animation call all act on it.
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.V0 = (uint)((int)c.V0 >> 31);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.V1 = c.HI;
            c.V1 -= c.V0;
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.A0 -= c.V0;
            c.A0 = c.A0 << 16;
            if (c.A0 == 0u)
            {
                c.V1 = p.ReadU32(c.S4 + 0u);
                c.V0 = p.ReadU16(c.V1 + 30u);
                c.V0 += 1u;
                p.WriteU16(c.V1 + 30u, (ushort)c.V0);
            }
            // On every fourth count, the second companion's signed +28 is decremented while it is
            // 9 or more. From 16 it falls to 8, then stays there because the other branch computes
            // the value but does not store it.
            c.V0 = p.ReadU16(c.S5 + 136u);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u)
            {
                c.A0 = p.ReadU32(c.S4 + 0u);
                c.V0 = (uint)(short)p.ReadU16(c.A0 + 28u);
                c.V1 = c.V0;
                c.V0 = (int)c.V0 < 9 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 - 1u;
                }
                else
                {
                    c.V0 = c.V1 - 1u;
                    p.WriteU16(c.A0 + 28u, (ushort)c.V0);
                }
            }
            c.A0 = 2149056512u;
            c.A0 += 6512u;
            c.A1 = c.S4;
            c.RA = 2149374936u;
            TE5_UpdateAnimation(c, m);
            c.A0 = c.S4;
            c.RA = 2149374944u;
            TE5_UnkPrimHelper(c, m);
            // A function pointer is called with the sign-extended entity +2 and +6 and a buffer at
            // SP+16. Bit 0 of the buffer's first word decides whether step 1 finishes this frame.
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)p.ReadU16(c.S5 + 2u);
            c.A1 = (uint)(short)p.ReadU16(c.S5 + 6u);
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14664u);
            c.A3 = 0u;
            c.RA = 2149374976u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                goto L_Common;
            }
            // When that bit is set, an entity slot is sought between the base and base+6016. If
            // one is found, it is created from this entity with A0 = 2 and its +48 is set to 19; a
            // null result only skips the spawn.
            c.A0 = 2148007936u;
            c.A0 -= 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149375012u;
            TE5_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S5;
                c.A2 = c.S0;
                c.RA = 2149375036u;
                TE5_CreateEntityFromEntity(c, m);
                c.V0 = 19u;
                p.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Entity +6 is moved by the halfword at SP+40, which is offset 24 in the buffer the
            // call filled. The step then advances to 2, and a table function is called with 1602.
            c.V0 = p.ReadU16(c.S5 + 6u);
            c.V1 = p.ReadU16(c.S5 + 44u);
            c.A0 = p.ReadU16(c.SP + 40u);
            c.V1 += 1u;
            c.V0 += c.A0;
            p.WriteU16(c.S5 + 6u, (ushort)c.V0);
            p.WriteU16(c.S5 + 44u, (ushort)c.V1);
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14632u);
            c.A0 = 1602u;
            c.RA = 2149375092u;
            Dispatcher.Call(c, m, c.V0);
            goto L_Common;
            // Step 2, a single frame. Both records get bytes +19 and +31 cleared, and their
            // companions are placed at entity +2 and entity +6 minus 8. The first companion's +12
            // is set to 196608 and the second's to -196608.
            L_801CDC7C:
            c.S4 = p.ReadU32(c.S5 + 124u);
            c.V1 = p.ReadU32(c.S4 + 0u);
            p.WriteU8(c.S4 + 31u, (byte)0);
            p.WriteU8(c.S4 + 19u, (byte)0);
            c.V0 = p.ReadU16(c.S5 + 2u);
            p.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S5 + 6u);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 -= 8u;
            p.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = 196608u;
            p.WriteU32(c.V1 + 12u, c.V0);
            c.V0 = p.ReadU32(c.S4 + 0u);
            p.WriteU32(c.V0 + 16u, 0u);
            c.V0 = p.ReadU32(c.S4 + 0u);
            p.WriteU16(c.V0 + 26u, (ushort)0);
            c.V0 = p.ReadU32(c.S4 + 0u);
            c.A2 = 32u;
            p.WriteU16(c.V0 + 28u, (ushort)c.A2);
            c.V0 = p.ReadU32(c.S4 + 0u);
            c.A1 = 16u;
            p.WriteU16(c.V0 + 30u, (ushort)c.A1);
            c.A0 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.A0 + 30u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            // Adding the sign bit before the arithmetic shift halves +30 toward zero, so 16 gives
            // 8 in +44, and -3 would give -1.
            c.V0 = c.V0 >> 31;
            c.V1 += c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            p.WriteU16(c.A0 + 44u, (ushort)c.V1);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.V1 = p.ReadU32(c.S4 + 0u);
            p.WriteU8(c.S4 + 31u, (byte)0);
            p.WriteU8(c.S4 + 19u, (byte)0);
            c.V0 = p.ReadU16(c.S5 + 2u);
            p.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S5 + 6u);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 -= 8u;
            p.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = 4294770688u;
            p.WriteU32(c.V1 + 12u, c.V0);
            c.V0 = p.ReadU32(c.S4 + 0u);
            p.WriteU32(c.V0 + 16u, 0u);
            c.V0 = p.ReadU32(c.S4 + 0u);
            p.WriteU16(c.V0 + 26u, (ushort)0);
            c.V0 = p.ReadU32(c.S4 + 0u);
            p.WriteU16(c.V0 + 28u, (ushort)c.A2);
            c.V0 = p.ReadU32(c.S4 + 0u);
            p.WriteU16(c.V0 + 30u, (ushort)c.A1);
            c.A0 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.A0 + 30u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 += c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            p.WriteU16(c.A0 + 44u, (ushort)c.V1);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.S5 + 44u);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.V0 += 1u;
            p.WriteU16(c.S5 + 44u, (ushort)c.V0);
            // The record two links past the second one is stored in +164 for the tail's
            // TE5_ent21Helper call. The step becomes 3, and execution continues into step 3.
            p.WriteU32(c.S5 + 164u, c.S4);
            // Step 3. The first companion's +12 drops by 12288 from 196608 and the second's rises
            // by 12288 from -196608, so both reach 0 after 16 frames (196608 / 12288 = 16). Each
            // companion's +44 grows by 2 per frame.
            L_801CDDC4:
            c.S4 = p.ReadU32(c.S5 + 124u);
            c.A0 = c.S4;
            c.RA = 2149375440u;
            TE5_UnkPrimHelper(c, m);
            c.S0 = 2149056512u;
            c.S0 += 6540u;
            c.A0 = c.S0;
            c.A1 = c.S4;
            c.RA = 2149375460u;
            TE5_UpdateAnimation(c, m);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU32(c.V1 + 12u);
            c.V0 -= 12288u;
            p.WriteU32(c.V1 + 12u, c.V0);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.V1 + 44u);
            c.V0 += 2u;
            p.WriteU16(c.V1 + 44u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S5 + 2u);
            c.V1 = p.ReadU32(c.S4 + 0u);
            // The first record's +8 and +32 are set 16 below entity +2, and its +22 is entity +6
            // minus the companion's updated +44. The second record mirrors this with +16.
            c.V0 -= 16u;
            p.WriteU16(c.S4 + 32u, (ushort)c.V0);
            p.WriteU16(c.S4 + 8u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S5 + 6u);
            c.V1 = p.ReadU16(c.V1 + 44u);
            c.V0 -= c.V1;
            p.WriteU16(c.S4 + 22u, (ushort)c.V0);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.A0 = c.S4;
            c.RA = 2149375568u;
            TE5_UnkPrimHelper(c, m);
            c.A0 = c.S0;
            c.A1 = c.S4;
            c.RA = 2149375580u;
            TE5_UpdateAnimation(c, m);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU32(c.V1 + 12u);
            c.V0 += 12288u;
            p.WriteU32(c.V1 + 12u, c.V0);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.V1 + 44u);
            c.V0 += 2u;
            p.WriteU16(c.V1 + 44u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S5 + 2u);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 += 16u;
            p.WriteU16(c.S4 + 44u, (ushort)c.V0);
            p.WriteU16(c.S4 + 20u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S5 + 6u);
            c.V1 = p.ReadU16(c.V1 + 44u);
            c.A0 = p.ReadU32(c.S4 + 0u);
            c.V0 -= c.V1;
            p.WriteU16(c.S4 + 10u, (ushort)c.V0);
            // The step is set to 4 only when the second companion's +12 is back at zero. V0 holds
            // 4 on both paths but is written only on this one.
            c.V0 = p.ReadU32(c.A0 + 12u);
            if (c.V0 != 0u)
            {
                c.V0 = 4u;
                goto L_Common;
            }
            c.V0 = 4u;
            p.WriteU16(c.S5 + 44u, (ushort)c.V0);
            goto L_Common;
            // Step 4, a single frame. +158 gets the first record's +44 minus entity +2 minus 16,
            // and +156 gets the second record's +32 minus entity +2 plus 16. Setting flag +160
            // enables the spawn loop in the tail.
            L_801CDECC:
            c.S4 = p.ReadU32(c.S5 + 124u);
            c.V1 = p.ReadU16(c.S5 + 2u);
            c.V0 = p.ReadU16(c.S4 + 44u);
            c.V0 -= c.V1;
            c.V0 -= 16u;
            p.WriteU16(c.S5 + 158u, (ushort)c.V0);
            p.WriteU8(c.S4 + 19u, (byte)0);
            p.WriteU8(c.S4 + 31u, (byte)0);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.A0 = p.ReadU16(c.S5 + 2u);
            c.V0 = p.ReadU16(c.S4 + 32u);
            c.V1 = 1u;
            p.WriteU8(c.S5 + 160u, (byte)c.V1);
            c.V0 -= c.A0;
            c.V0 += 16u;
            p.WriteU16(c.S5 + 156u, (ushort)c.V0);
            c.V0 = 2u;
            p.WriteU8(c.S4 + 19u, (byte)c.V0);
            p.WriteU8(c.S4 + 31u, (byte)0);
            // A table function is called with 1, and the step advances through L_SetState.
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14660u);
            c.A0 = 1u;
            c.RA = 2149375800u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU16(c.S5 + 44u);
            c.V0 += 1u;
            goto L_SetState;
            // Step 5. After its animation update, the first record's +10 moves by -12 and its +22
            // by +3 each frame, while +44 and +20 both take +44 minus 1.
            L_801CDF44:
            c.S4 = p.ReadU32(c.S5 + 124u);
            c.A0 = 2149056512u;
            c.A0 += 6576u;
            c.A1 = c.S4;
            c.RA = 2149375832u;
            TE5_UpdateAnimation(c, m);
            c.S0 = c.S4;
            c.A0 = p.ReadU16(c.S4 + 44u);
            c.V0 = p.ReadU16(c.S4 + 10u);
            c.V1 = p.ReadU16(c.S4 + 22u);
            c.A0 -= 1u;
            c.V0 -= 12u;
            c.V1 += 3u;
            p.WriteU16(c.S4 + 10u, (ushort)c.V0);
            p.WriteU16(c.S4 + 22u, (ushort)c.V1);
            p.WriteU16(c.S4 + 44u, (ushort)c.A0);
            p.WriteU16(c.S4 + 20u, (ushort)c.A0);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.A0 = 2149056512u;
            c.A0 += 6592u;
            c.A1 = c.S4;
            c.RA = 2149375904u;
            TE5_UpdateAnimation(c, m);
            // The second record copies the first's +10 and +22 and mirrors +8, +20, +32 and +44
            // about entity +2, each becoming 2·x minus the first's value. For example, x 100 and a
            // first +8 of 90 give 110.
            c.V0 = p.ReadU16(c.S0 + 10u);
            p.WriteU16(c.S4 + 10u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 22u);
            p.WriteU16(c.S4 + 22u, (ushort)c.V0);
            c.V1 = (uint)(short)p.ReadU16(c.S5 + 2u);
            c.V0 = p.ReadU16(c.S0 + 8u);
            c.V1 = c.V1 << 1;
            c.V0 = c.V1 - c.V0;
            p.WriteU16(c.S4 + 8u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 20u);
            c.V0 = c.V1 - c.V0;
            p.WriteU16(c.S4 + 20u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 32u);
            c.A1 = (uint)(short)p.ReadU16(c.S4 + 22u);
            c.V0 = c.V1 - c.V0;
            p.WriteU16(c.S4 + 32u, (ushort)c.V0);
            c.A0 = p.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(short)p.ReadU16(c.S4 + 34u);
            c.V1 -= c.A0;
            // The step advances to 6 once the second record's signed +34 drops below its +22.
            // Either way, +44 is written first.
            c.V0 = (int)c.V0 < (int)c.A1 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                p.WriteU16(c.S4 + 44u, (ushort)c.V1);
                goto L_Common;
            }
            p.WriteU16(c.S4 + 44u, (ushort)c.V1);
            c.V0 = p.ReadU16(c.S5 + 44u);
            c.V0 += 1u;
            goto L_SetState;
            // Step 6, a single frame. Each companion takes its record's +10 and has +16 cleared;
            // the first record's +19 becomes 2 and the second's becomes 1.
            L_801CE010:
            c.S4 = p.ReadU32(c.S5 + 124u);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.S4 + 10u);
            p.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = p.ReadU32(c.S4 + 0u);
            p.WriteU32(c.V0 + 16u, 0u);
            c.V0 = 2u;
            p.WriteU8(c.S4 + 19u, (byte)c.V0);
            p.WriteU8(c.S4 + 31u, (byte)0);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.S4 + 10u);
            p.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = p.ReadU32(c.S4 + 0u);
            p.WriteU32(c.V0 + 16u, 0u);
            c.V0 = 1u;
            p.WriteU8(c.S4 + 19u, (byte)c.V0);
            p.WriteU8(c.S4 + 31u, (byte)0);
            c.V0 = p.ReadU16(c.S5 + 44u);
            c.V0 += 1u;
            goto L_SetState;
            // Step 7. The first companion's +16 is added to its +8 and then grows by 12288, so the
            // first frame adds 0 and later frames move faster. The record's +10 follows the
            // companion's +10.
            L_801CE084:
            c.S4 = p.ReadU32(c.S5 + 124u);
            c.A0 = 2149056512u;
            c.A0 += 6592u;
            c.A1 = c.S4;
            c.RA = 2149376152u;
            TE5_UpdateAnimation(c, m);
            c.V0 = p.ReadU32(c.S4 + 0u);
            c.A0 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU16(c.V0 + 10u);
            p.WriteU16(c.S4 + 10u, (ushort)c.V0);
            c.V0 = p.ReadU32(c.A0 + 8u);
            c.V1 = p.ReadU32(c.A0 + 16u);
            c.V0 += c.V1;
            p.WriteU32(c.A0 + 8u, c.V0);
            c.V1 = p.ReadU32(c.S4 + 0u);
            c.V0 = p.ReadU32(c.V1 + 16u);
            c.S0 = c.S4;
            c.V0 += 12288u;
            p.WriteU32(c.V1 + 16u, c.V0);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.S4 = p.ReadU32(c.S4 + 0u);
            c.A0 = 2149056512u;
            c.A0 += 6576u;
            c.A1 = c.S4;
            c.RA = 2149376244u;
            TE5_UpdateAnimation(c, m);
            // This uses the same mirroring as step 5, but the step advances when the second
            // record's +34 drops below its +10 rather than its +22.
            c.V0 = p.ReadU16(c.S0 + 10u);
            p.WriteU16(c.S4 + 10u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 22u);
            p.WriteU16(c.S4 + 22u, (ushort)c.V0);
            c.V1 = (uint)(short)p.ReadU16(c.S5 + 2u);
            c.V0 = p.ReadU16(c.S0 + 8u);
            c.V1 = c.V1 << 1;
            c.V0 = c.V1 - c.V0;
            p.WriteU16(c.S4 + 8u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 20u);
            c.V0 = c.V1 - c.V0;
            p.WriteU16(c.S4 + 20u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 32u);
            c.A1 = (uint)(short)p.ReadU16(c.S4 + 10u);
            c.V0 = c.V1 - c.V0;
            p.WriteU16(c.S4 + 32u, (ushort)c.V0);
            c.A0 = p.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(short)p.ReadU16(c.S4 + 34u);
            c.V1 -= c.A0;
            c.V0 = (int)c.V0 < (int)c.A1 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                p.WriteU16(c.S4 + 44u, (ushort)c.V1);
                goto L_Common;
            }
            p.WriteU16(c.S4 + 44u, (ushort)c.V1);
            c.V0 = p.ReadU16(c.S5 + 44u);
            c.V0 += 1u;
            goto L_SetState;
            // Step 8, a single frame. The index saved at +100 is passed to a table function. +124
            // is cleared so the tail stops using the records, and counter +136 is reset to 16.
            L_801CE164:
            c.A0 = p.ReadU32(c.S5 + 100u);
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14672u);
            c.RA = 2149376380u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU16(c.S5 + 44u);
            c.V1 = 16u;
            p.WriteU32(c.S5 + 124u, 0u);
            p.WriteU16(c.S5 + 136u, (ushort)c.V1);
            c.V0 += 1u;
            // Shared exit for the steps that advance, with V0 holding the new step value.
            L_SetState:
            p.WriteU16(c.S5 + 44u, (ushort)c.V0);
            goto L_Common;
            // Step 9 counts +136 down once per frame. Only its low 16 bits are tested, so starting
            // from 16 the entity is destroyed on the sixteenth frame.
            L_801CE198:
            c.V0 = p.ReadU16(c.S5 + 136u);
            c.V0 -= 1u;
            p.WriteU16(c.S5 + 136u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                goto L_Common;
            }
            // Also reached from step 0 when the index is -1. The call at a fixed address receives
            // the entity in A0, and the common tail is skipped.
            L_Destroy:
            c.A0 = c.S5;
            c.RA = 2149376444u;
            Dispatcher.Call(c, m, 2149324528u);
            goto L_Return;
        }
        else
        {
            c.V0 = c.V1 << 2;
        }
        // Common tail. It runs on every frame the entity survives, including for steps 10 and
        // above.
        L_Common:
        c.A0 = p.ReadU32(c.S5 + 124u);
        if (c.A0 != 0u)
        {
            // With a record attached, byte +71 is a quarter of entity +6 minus the first record's
            // +10, rounded toward zero by adding 3 when negative. For example, -10 becomes -7 >> 2
            // = -2, stored as 254, and +18 then gets -254.
            c.V0 = 12u;
            c.V1 = (uint)(short)p.ReadU16(c.S5 + 6u);
            p.WriteU8(c.S5 + 70u, (byte)c.V0);
            c.V0 = (uint)(short)p.ReadU16(c.A0 + 10u);
            c.V0 = c.V1 - c.V0;
            if ((int)c.V0 < 0)
            {
                c.V0 += 3u;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            p.WriteU8(c.S5 + 71u, (byte)c.V0);
            c.V0 = p.ReadU8(c.S5 + 71u);
            c.V0 = 0u - c.V0;
            p.WriteU16(c.S5 + 18u, (ushort)c.V0);
        }
        else
        {
            // Without a record, only +60 is cleared.
            c.V0 = 12u;
            p.WriteU16(c.S5 + 60u, (ushort)0);
        }
        // Steps 0 to 2 override the values above: +18 is cleared and both bytes are set to 12.
        c.V0 = p.ReadU16(c.S5 + 44u);
        c.V0 = c.V0 < 3 ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = 12u;
            p.WriteU16(c.S5 + 18u, (ushort)0);
            p.WriteU8(c.S5 + 70u, (byte)c.V0);
            p.WriteU8(c.S5 + 71u, (byte)c.V0);
        }
        else
        {
            c.V0 = 12u;
        }
        // TE5_ent21Helper runs only while +164 holds a record, which step 2 stores.
        c.A0 = p.ReadU32(c.S5 + 164u);
        if (c.A0 != 0u)
        {
            c.RA = 2149376588u;
            TE5_ent21Helper(c, m);
        }
        // Once step 4 has set +160, S1 walks from signed +156 toward +158 in steps of 8. A spawn
        // is attempted only when a Random_te5 result has its low two bits zero.
        c.V0 = p.ReadU8(c.S5 + 160u);
        if (c.V0 != 0u)
        {
            c.V0 = (uint)(short)p.ReadU16(c.S5 + 156u);
            c.V1 = (uint)(short)p.ReadU16(c.S5 + 158u);
            c.S1 = c.V0;
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.S2 = 2148007936u;
                c.S2 -= 11512u;
                do
                {
                    Interrupts.Poll(c, m);
                    c.RA = 2149376644u;
                    Random_te5(c, m);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.S1 + 8u;
                    }
                    else
                    {
                        c.V0 = c.S1 + 8u;
                        c.A0 = c.S2;
                        c.A1 = c.S2 + 6016u;
                        c.RA = 2149376668u;
                        TE5_AllocEntity(c, m);
                        c.S0 = c.V0;
                        if (c.S0 == 0u)
                        {
                            c.A0 = 2u;
                        }
                        else
                        {
                            c.A0 = 2u;
                            c.A1 = c.S5;
                            c.A2 = c.S0;
                            c.RA = 2149376692u;
                            TE5_CreateEntityFromEntity(c, m);
                            // A spawned entity has its +2 offset by S1 and +48 set to 24320. Its
                            // +6 is raised by 6 plus twice another random low-two-bit value,
                            // giving 6, 8, 10 or 12.
                            c.V0 = p.ReadU16(c.S0 + 2u);
                            c.V0 = c.S1 + c.V0;
                            p.WriteU16(c.S0 + 2u, (ushort)c.V0);
                            c.RA = 2149376712u;
                            Random_te5(c, m);
                            c.V1 = 24320u;
                            c.V0 = c.V0 & 3u;
                            c.A0 = p.ReadU16(c.S0 + 6u);
                            c.V0 = c.V0 << 1;
                            p.WriteU16(c.S0 + 48u, (ushort)c.V1);
                            c.A0 = c.A0 + 6u;
                            c.A0 = c.A0 + c.V0;
                            p.WriteU16(c.S0 + 6u, (ushort)c.A0);
                        }
                        c.V0 = c.S1 + 8u;
                    }
                    // S1 is sign-extended from 16 bits before the compare, so the loop stops once
                    // the next position reaches +158. If +156 already reaches +158, nothing
                    // spawns.
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)(short)p.ReadU16(c.S5 + 158u);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                } while (c.V0 != 0);
            }
        }
        // Every non-table-miss path ends here, reloading the saved registers in the reverse of the
        // frame layout and closing the 112-byte frame.
        L_Return:
        c.RA = p.ReadU32(c.SP + 104u);
        c.S7 = p.ReadU32(c.SP + 100u);
        c.S6 = p.ReadU32(c.SP + 96u);
        c.S5 = p.ReadU32(c.SP + 92u);
        c.S4 = p.ReadU32(c.SP + 88u);
        c.S3 = p.ReadU32(c.SP + 84u);
        c.S2 = p.ReadU32(c.SP + 80u);
        c.S1 = p.ReadU32(c.SP + 76u);
        c.S0 = p.ReadU32(c.SP + 72u);
        c.SP += 112u;
    }
}
