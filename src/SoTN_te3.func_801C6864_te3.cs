/*
 * Three per-frame entity update routines run on an emulated register file (CpuContext) and guest
 * memory (PSMemory); each takes an entity record's address in A0 and keeps it in a saved register
 * for the whole call. Each one saves its callee-saved registers and RA in a frame on the emulated
 * stack, chooses work from the 16-bit state at record offset 44, and restores the frame on the
 * normal exit path. Setup happens only in state 0, through TE3_InitializeEntity, before the
 * per-frame animation and placement code. The second routine also keeps a linked list of drawing
 * nodes, reached through the pointer it stores at offset 124, and updates their corners, texture
 * bytes, colours and timers every frame.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        /// <summary>
        /// Places this record relative to the record 188 bytes below it, copying that record's word
        /// at 0 and its halfword at 20, and shifting the copied word at 0 by 393216 either way. It
        /// destroys itself once that record's halfword at 38 is no longer 28. Setup runs only while
        /// the state at offset 44 is zero, and animation runs every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C6864_te3(CpuContext c, IMemory m)
        {
            var a=(PSMemory)m;
            // The 24-byte frame holds S0 at SP+16 and RA at SP+20. Both are read back at the end,
            // so any new early return must restore them and SP too.
            c.SP = c.SP - 24u;
            a.WriteU32((c.SP+16u), c.S0);
            c.S0 = c.A0;
            a.WriteU32((c.SP+20u), c.RA);
            // A nonzero state skips the one-time setup and goes straight to animation.
            c.V0 = a.ReadU16((c.S0+44u));
            if (c.V0 != 0u) { goto L;}
            // The address built in A0 is the setup data passed to TE3_InitializeEntity. RA is
            // given a fixed value before each call so the callee sees the link value it expects.
            c.A0 = 2149056512u;
            c.A0 = c.A0+2300u;
            c.RA = 2149345428u;
            TE3_InitializeEntity(c, m);
            // Setup clears the halfword at 60, sets byte 24 to 112 and sets an extra bit in the
            // word at 52 without touching its other bits.
            c.V0 = a.ReadU32((c.S0+52u));
            c.V1 = 112u;
            a.WriteU16((c.S0+60u), (ushort)0);
            a.WriteU8((c.S0+24u), (byte)c.V1);
            c.V0 = unchecked((uint)(c.V0 | (uint)8192u));
            a.WriteU32((c.S0+52u), c.V0);
            L:;
            c.A0 = 2149056512u;
            c.A0 = c.A0+6488u;
            c.A1 = c.S0;
            c.RA = 2149345468u;
            TE3_AnimateEntity(c, m);
            // Both offsets wrap to negative values: 4294967128 is -168 and 4294967108 is -188. The
            // record at S0-188, kept in A0 below, therefore supplies its halfword at 20 and its
            // word at 0.
            c.V0 = a.ReadU16((c.S0+4294967128u));
            c.V1 = a.ReadU32((c.S0+4294967108u));
            a.WriteU16((c.S0+20u), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S0+20u));
            c.A0 = c.S0-188u;
            if (c.V0 == 0u) { goto L_1;}
            a.WriteU32((c.S0+0u), c.V1);
            c.V0 = 393216u;
            goto L_0;
            L_1:;
            a.WriteU32((c.S0+0u), c.V1);
            c.V0 = 4294574080u;
            L_0:;
            // Worked example: a copied word of 0x00A00000 (10485760) becomes 10878976 when the
            // halfword at 20 is nonzero, or 10092544 when it is zero.
            c.V0 = unchecked(c.V1 + c.V0);
            a.WriteU32((c.S0+0u), c.V0);
            // The word at offset 4 follows the other record's word at 4, plus 131072.
            c.V0 = a.ReadU32((c.A0+4u));
            c.V1 = 131072u;
            c.V0 = unchecked(c.V0 + c.V1);
            a.WriteU32((c.S0+4u), c.V0);
            c.V1 = a.ReadU16((c.A0+38u));
            c.V0 = 28u;
            // While the other record's halfword at 38 equals 28 this record survives. Any other
            // value destroys it on this frame, after its position has already been written.
            if (c.V1 == c.V0) { goto L_2;}
            c.A0 = c.S0;
            c.RA = 2149345556u;
            TE3_DestroyEntity(c, m);
            L_2:;
            c.RA = a.ReadU32((c.SP+20u));
            c.S0 = a.ReadU32((c.SP+16u));
            c.SP = c.SP+24u;
        }

        /// <summary>
        /// Runs a state machine from the halfword at offset 44. State 0 sets up the record and
        /// fills a linked list of drawing nodes, and states 0 and 1 then animate it and update
        /// those nodes each frame. The first node follows the record's position and steps through
        /// texture frames. Later nodes can be started at random, then grow and fade until they
        /// switch off. Any other state does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntitySalemWitchCurse(CpuContext c, IMemory m)
        {
            var a=(PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32((c.SP+16u), c.S0);
            c.S0 = c.A0;
            a.WriteU32((c.SP+20u), c.RA);
            // State 0 falls to the setup path and state 1 jumps straight to the per-frame work.
            // Every other state returns at once.
            c.V1 = a.ReadU16((c.S0+44u));
            if (c.V1 == 0) { goto L;}
            c.V0 = 1u;
            if (c.V1 != c.V0) { goto L_4;}
            goto L_7;
            L:;
            c.A0 = 2149056512u;
            c.A0 = c.A0+2312u;
            c.RA = 2149345644u;
            TE3_InitializeEntity(c, m);
            // Sets the top bit of the word at 52 while keeping its other bits.
            c.V0 = 2147483648u;
            c.V1 = a.ReadU32((c.S0+52u));
            c.A0 = a.ReadU16((c.S0+20u));
            c.V1 = unchecked(c.V1 | c.V0);
            a.WriteU32((c.S0+52u), c.V1);
            // Offset 8 gets +229376 (196608 with 32768 set) when the halfword at 20 is zero.
            // Otherwise it gets 4294705152 with 32768 set, which is 0xFFFC8000, that is -229376.
            c.V0 = 196608u;
            if (c.A0 == 0u) { goto L_1;}
            c.V0 = 4294705152u;
            L_1:;
            c.V0 = unchecked((uint)(c.V0 | (uint)32768u));
            a.WriteU32((c.S0+8u), c.V0);
            // Makes an indirect call through a function pointer read from guest memory, with A0=4
            // and A1=16. Its result comes back in V0.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32((c.V0-14668u));
            c.A1 = 16u;
            c.RA = 2149345708u;
            Dispatcher.Call(c, m, c.V0);
            // The shift pair sign-extends the low 16 bits, so a result of 0xFFFF compares equal to
            // 4294967295 (-1). That value destroys the record and skips all further work this
            // frame.
            c.V0 = c.V0 << 16;
            c.A0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = 4294967295u;
            if (c.A0 == c.V0) { goto L_2;}
            c.V0 = c.A0 << 1;
            goto L_3;
            L_2:;
            c.V0 = c.A0 << 1;
            c.A0 = c.S0;
            c.RA = 2149345736u;
            TE3_DestroyEntity(c, m);
            goto L_4;
            L_3:;
            // Computes A0*52 with shifts and adds (3*i, then 12*i, then 13*i, then 52*i). For
            // index 2 the node list starts 104 bytes past the base address. The index is kept at
            // offset 100 and the node address at offset 124.
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V0 = unchecked(c.V0 + c.A0);
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1+27292u;
            c.A2 = unchecked(c.V0 + c.V1);
            c.V0 = a.ReadU32((c.S0+52u));
            c.V1 = 8388608u;
            a.WriteU32((c.S0+100u), c.A0);
            a.WriteU32((c.S0+124u), c.A2);
            c.V0 = unchecked(c.V0 | c.V1);
            a.WriteU32((c.S0+52u), c.V0);
            // A zero node address skips list setup, but the record still moves on to the per-frame
            // work.
            if (c.A2 == 0u) { goto L_7;}
            c.A1 = 18u;
            c.A0 = 747u;
            c.V1 = 8u;
            L_6:;
            // Walks every node through the link word at its offset 0 and sets the same fixed
            // values in each. Field 38 is one more than the record's halfword at 36, and field 50
            // is 8. Interrupts are polled once per node so long lists don't starve them.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU16((c.A2+26u), (ushort)c.A1);
            a.WriteU16((c.A2+14u), (ushort)c.A0);
            a.WriteU8((c.A2+43u), (byte)0);
            c.V0 = a.ReadU16((c.S0+36u));
            a.WriteU16((c.A2+50u), (ushort)c.V1);
            c.V0 = unchecked((uint)(c.V0 + (uint)1u));
            a.WriteU16((c.A2+38u), (ushort)c.V0);
            c.A2 = a.ReadU32((c.A2+0u));
            if (c.A2 != 0u) { goto L_6;}
            L_7:;
            c.RA = 2149345864u;
            // The per-frame path starts here, in state 0 right after setup and directly in state
            // 1.
            func_801BE058(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0+6500u;
            c.A1 = c.S0;
            c.RA = 2149345880u;
            TE3_AnimateEntity(c, m);
            // The first node gets a 16-by-16 square centred on the record's halfwords at 2 and 6.
            // X is written at node offsets 8, 20, 32 and 44, and Y at 10, 22, 34 and 46.
            c.V0 = a.ReadU16((c.S0+2u));
            c.A2 = a.ReadU32((c.S0+124u));
            c.V0 = unchecked((uint)(c.V0 - (uint)8u));
            a.WriteU16((c.A2+32u), (ushort)c.V0);
            a.WriteU16((c.A2+8u), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S0+2u));
            c.V0 = unchecked((uint)(c.V0 + (uint)8u));
            a.WriteU16((c.A2+44u), (ushort)c.V0);
            a.WriteU16((c.A2+20u), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S0+6u));
            c.V0 = unchecked((uint)(c.V0 - (uint)8u));
            a.WriteU16((c.A2+22u), (ushort)c.V0);
            a.WriteU16((c.A2+10u), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S0+6u));
            // Node byte 31 is a one-frame delay. When it is nonzero it is lowered by one (adding
            // 255 wraps down). When it is zero the texture frame in byte 19 moves on and the delay
            // is reset to 1, so frames change every second call.
            c.V1 = a.ReadU8((c.A2+31u));
            c.V0 = unchecked((uint)(c.V0 + (uint)8u));
            a.WriteU16((c.A2+46u), (ushort)c.V0);
            a.WriteU16((c.A2+34u), (ushort)c.V0);
            if (c.V1 != 0) { goto L_12;}
            c.V0 = a.ReadU8((c.A2+19u));
            c.V0 = unchecked((uint)(c.V0 + (uint)1u));
            a.WriteU8((c.A2+19u), (byte)c.V0);
            c.V0 = a.ReadU8((c.A2+19u));
            // The frame index cycles 1 through 7: a value reaching 8 after the increment is reset
            // to 1. For example 7 becomes 8, fails the less-than-8 test and is stored as 1.
            c.V0 = unchecked((uint)((int)c.V0 < 8 ? 1 : 0));
            if (c.V0 == 0u) { goto L_8;}
            c.V0 = 1u;
            goto L_9;
            L_8:;
            c.V0 = 1u;
            a.WriteU8((c.A2+19u), (byte)c.V0);
            L_9:;
            // Indexes a table of 4-byte pointers by the frame number, so frame 3 reads the entry
            // 12 bytes in. The pointed-to data is read at +16, +18, +20 and +22.
            c.V0 = a.ReadU8((c.A2+19u));
            c.V0 = c.V0 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU32((c.At+5576u));
            // The halfword at 20 picks one of two byte layouts. With it nonzero, the values read
            // at +18 and +22 (each plus 127) go to node offsets 37/13 and 49/25 in that order.
            // With it zero, those destinations are swapped.
            c.V0 = a.ReadU16((c.S0+20u));
            if (c.V0 == 0u) { goto L_10;}
            c.V1 = unchecked((uint)(c.V1 + (uint)16u));
            c.V0 = a.ReadU8((c.V1+0u));
            c.V1 = unchecked((uint)(c.V1 + (uint)2u));
            a.WriteU8((c.A2+48u), (byte)c.V0);
            a.WriteU8((c.A2+36u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+0u));
            c.V1 = unchecked((uint)(c.V1 + (uint)2u));
            c.V0 = unchecked((uint)(c.V0 + (uint)127u));
            a.WriteU8((c.A2+37u), (byte)c.V0);
            a.WriteU8((c.A2+13u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+0u));
            a.WriteU8((c.A2+24u), (byte)c.V0);
            a.WriteU8((c.A2+12u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+2u));
            c.V0 = unchecked((uint)(c.V0 + (uint)127u));
            a.WriteU8((c.A2+49u), (byte)c.V0);
            a.WriteU8((c.A2+25u), (byte)c.V0);
            goto L_11;
            L_10:;
            c.V0 = a.ReadU8((c.V1+16u));
            c.V1 = unchecked((uint)(c.V1 + (uint)18u));
            a.WriteU8((c.A2+48u), (byte)c.V0);
            a.WriteU8((c.A2+36u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+0u));
            c.V1 = unchecked((uint)(c.V1 + (uint)2u));
            c.V0 = unchecked((uint)(c.V0 + (uint)127u));
            a.WriteU8((c.A2+49u), (byte)c.V0);
            a.WriteU8((c.A2+25u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+0u));
            a.WriteU8((c.A2+24u), (byte)c.V0);
            a.WriteU8((c.A2+12u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+2u));
            c.V0 = unchecked((uint)(c.V0 + (uint)127u));
            a.WriteU8((c.A2+37u), (byte)c.V0);
            a.WriteU8((c.A2+13u), (byte)c.V0);
            L_11:;
            c.V0 = 1u;
            goto L_13;
            L_12:;
            c.V0 = a.ReadU8((c.A2+31u));
            c.V0 = unchecked((uint)(c.V0 + (uint)255u));
            L_13:;
            a.WriteU8((c.A2+31u), (byte)c.V0);
            // Field 50 of the first node is set to 51 every frame, after the texture update.
            c.V0 = 51u;
            a.WriteU16((c.A2+50u), (ushort)c.V0);
            c.RA = 2149346228u;
            // Only when the random value's low bit is set is one more node looked for, starting
            // after the first node.
            Random_te3(c, m);
            c.V0 = unchecked((uint)(c.V0 & (uint)1u));
            if (c.V0 == 0u) { goto L_19;}
            c.A2 = a.ReadU32((c.S0+124u));
            c.A0 = a.ReadU32((c.A2+0u));
            c.RA = 2149346260u;
            TE3_FindFirstUnkPrim(c, m);
            c.A2 = c.V0;
            c.V0 = 1u;
            if (c.A2 == 0u) { goto L_19;}
            // The found node is switched on (byte 43 = 1) and starts at texture frame 8 with no
            // delay. All twelve colour bytes start at 96, and it covers the same 16-by-16 square
            // as the first node.
            a.WriteU8((c.A2+43u), (byte)c.V0);
            c.V0 = 8u;
            a.WriteU8((c.A2+19u), (byte)c.V0);
            c.V0 = 96u;
            a.WriteU8((c.A2+31u), (byte)0);
            a.WriteU8((c.A2+42u), (byte)c.V0);
            a.WriteU8((c.A2+41u), (byte)c.V0);
            a.WriteU8((c.A2+40u), (byte)c.V0);
            a.WriteU8((c.A2+30u), (byte)c.V0);
            a.WriteU8((c.A2+29u), (byte)c.V0);
            a.WriteU8((c.A2+28u), (byte)c.V0);
            a.WriteU8((c.A2+18u), (byte)c.V0);
            a.WriteU8((c.A2+17u), (byte)c.V0);
            a.WriteU8((c.A2+16u), (byte)c.V0);
            a.WriteU8((c.A2+6u), (byte)c.V0);
            a.WriteU8((c.A2+5u), (byte)c.V0);
            a.WriteU8((c.A2+4u), (byte)c.V0);
            c.V0 = a.ReadU16((c.S0+2u));
            c.V0 = unchecked((uint)(c.V0 - (uint)8u));
            a.WriteU16((c.A2+32u), (ushort)c.V0);
            a.WriteU16((c.A2+8u), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S0+2u));
            c.V0 = unchecked((uint)(c.V0 + (uint)8u));
            a.WriteU16((c.A2+44u), (ushort)c.V0);
            a.WriteU16((c.A2+20u), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S0+6u));
            c.V0 = unchecked((uint)(c.V0 - (uint)8u));
            a.WriteU16((c.A2+22u), (ushort)c.V0);
            a.WriteU16((c.A2+10u), (ushort)c.V0);
            c.V0 = a.ReadU16((c.S0+6u));
            c.V0 = unchecked((uint)(c.V0 + (uint)8u));
            a.WriteU16((c.A2+46u), (ushort)c.V0);
            a.WriteU16((c.A2+34u), (ushort)c.V0);
            L_19:;
            // Updates every node after the first. The first node is handled above and isn't faded.
            c.A2 = a.ReadU32((c.S0+124u));
            c.A2 = a.ReadU32((c.A2+0u));
            c.T0 = 8u;
            if (c.A2 == 0u) { goto L_4;}
            L_30:;
            // Inactive nodes (byte 43 zero) are only stepped over. Each active node loses 4 from
            // byte 4 per frame, so a start value of 96 reaches zero after 24 frames.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU8((c.A2+43u));
            if (c.V0 == 0u) { goto L_29;}
            c.V0 = a.ReadU8((c.A2+4u));
            c.V0 = unchecked((uint)(c.V0 + (uint)252u));
            a.WriteU8((c.A2+4u), (byte)c.V0);
            // When the faded value hits zero the node is switched off and field 50 takes T0, which
            // is 8.
            c.V1 = a.ReadU8((c.A2+4u));
            if (c.V1 == 0) { goto L_20;}
            // The new fade value is copied into the other eleven colour bytes, so all four corners
            // fade together.
            c.V0 = a.ReadU8((c.A2+4u));
            c.A0 = a.ReadU8((c.A2+31u));
            a.WriteU8((c.A2+6u), (byte)c.V1);
            a.WriteU8((c.A2+5u), (byte)c.V1);
            a.WriteU8((c.A2+42u), (byte)c.V0);
            a.WriteU8((c.A2+41u), (byte)c.V0);
            a.WriteU8((c.A2+40u), (byte)c.V0);
            a.WriteU8((c.A2+30u), (byte)c.V0);
            a.WriteU8((c.A2+29u), (byte)c.V0);
            a.WriteU8((c.A2+28u), (byte)c.V0);
            a.WriteU8((c.A2+18u), (byte)c.V0);
            a.WriteU8((c.A2+17u), (byte)c.V0);
            a.WriteU8((c.A2+16u), (byte)c.V0);
            // On frames where the delay byte is zero, the square grows by one unit on each side
            // and the texture frame advances.
            if (c.A0 != 0) { goto L_21;}
            c.V1 = a.ReadU16((c.A2+32u));
            c.A1 = a.ReadU16((c.A2+44u));
            c.A0 = a.ReadU16((c.A2+22u));
            c.V0 = a.ReadU8((c.A2+19u));
            c.V1 = unchecked((uint)(c.V1 - (uint)1u));
            c.A1 = unchecked((uint)(c.A1 + (uint)1u));
            c.V0 = unchecked((uint)(c.V0 + (uint)1u));
            a.WriteU8((c.A2+19u), (byte)c.V0);
            c.V0 = a.ReadU16((c.A2+46u));
            c.A3 = a.ReadU8((c.A2+19u));
            c.A0 = unchecked((uint)(c.A0 - (uint)1u));
            a.WriteU16((c.A2+32u), (ushort)c.V1);
            a.WriteU16((c.A2+8u), (ushort)c.V1);
            a.WriteU16((c.A2+44u), (ushort)c.A1);
            a.WriteU16((c.A2+20u), (ushort)c.A1);
            a.WriteU16((c.A2+22u), (ushort)c.A0);
            a.WriteU16((c.A2+10u), (ushort)c.A0);
            c.V0 = unchecked((uint)(c.V0 + (uint)1u));
            a.WriteU16((c.A2+46u), (ushort)c.V0);
            a.WriteU16((c.A2+34u), (ushort)c.V0);
            // A frame index of 15 or more switches the node off through the same path as a
            // finished fade. From the start value of 8 that is seven advances, about fourteen
            // frames.
            c.V0 = unchecked((uint)(c.A3 < (uint)15u ? 1 : 0));
            if (c.V0 != 0) { goto L_22;}
            c.V0 = c.A3 << 2;
            goto L_20;
            L_22:;
            c.V0 = c.A3 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU32((c.At+5576u));
            c.V0 = a.ReadU16((c.S0+20u));
            if (c.V0 == 0u) { goto L_24;}
            c.V1 = unchecked((uint)(c.V1 + (uint)16u));
            c.V0 = a.ReadU8((c.V1+0u));
            c.V1 = unchecked((uint)(c.V1 + (uint)2u));
            a.WriteU8((c.A2+48u), (byte)c.V0);
            a.WriteU8((c.A2+36u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+0u));
            c.V1 = unchecked((uint)(c.V1 + (uint)2u));
            c.V0 = unchecked((uint)(c.V0 + (uint)127u));
            a.WriteU8((c.A2+37u), (byte)c.V0);
            a.WriteU8((c.A2+13u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+0u));
            a.WriteU8((c.A2+24u), (byte)c.V0);
            a.WriteU8((c.A2+12u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+2u));
            c.V0 = unchecked((uint)(c.V0 + (uint)127u));
            a.WriteU8((c.A2+49u), (byte)c.V0);
            a.WriteU8((c.A2+25u), (byte)c.V0);
            goto L_25;
            L_24:;
            c.V0 = a.ReadU8((c.V1+16u));
            c.V1 = unchecked((uint)(c.V1 + (uint)18u));
            a.WriteU8((c.A2+48u), (byte)c.V0);
            a.WriteU8((c.A2+36u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+0u));
            c.V1 = unchecked((uint)(c.V1 + (uint)2u));
            c.V0 = unchecked((uint)(c.V0 + (uint)127u));
            a.WriteU8((c.A2+49u), (byte)c.V0);
            a.WriteU8((c.A2+25u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+0u));
            a.WriteU8((c.A2+24u), (byte)c.V0);
            a.WriteU8((c.A2+12u), (byte)c.V0);
            c.V0 = a.ReadU8((c.V1+2u));
            c.V0 = unchecked((uint)(c.V0 + (uint)127u));
            a.WriteU8((c.A2+37u), (byte)c.V0);
            a.WriteU8((c.A2+13u), (byte)c.V0);
            L_25:;
            c.V0 = 1u;
            goto L_27;
            L_21:;
            // A nonzero delay is lowered by one through the 255 wrap-around add.
            c.V0 = a.ReadU8((c.A2+31u));
            c.V0 = unchecked((uint)(c.V0 + (uint)255u));
            L_27:;
            a.WriteU8((c.A2+31u), (byte)c.V0);
            // Active nodes that are still running have field 50 set to 55 each frame.
            c.V0 = 55u;
            a.WriteU16((c.A2+50u), (ushort)c.V0);
            goto L_28;
            L_20:;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU8((c.A2+43u), (byte)0);
            a.WriteU16((c.A2+50u), (ushort)c.T0);
            L_28:;
            L_29:;
            c.A2 = a.ReadU32((c.A2+0u));
            if (c.A2 != 0u) { goto L_30;}
            L_4:;
            c.RA = a.ReadU32((c.SP+20u));
            c.S0 = a.ReadU32((c.SP+16u));
            c.SP = c.SP+24u;
        }

        /// <summary>
        /// Runs a jump-table state machine on the halfword at offset 44 to launch a spread of three
        /// child entities. Each case label is a target address read from the table. Setup cases
        /// fall through into their animating case, so setup and the first animation happen on the
        /// same frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE3_EntitySalemWitchTriboltLaunch(CpuContext c, IMemory m)
        {
            var a=(PSMemory)m;
            c.SP = c.SP - 40u;
            a.WriteU32((c.SP+20u), c.S1);
            c.S1 = c.A0;
            a.WriteU32((c.SP+32u), c.RA);
            a.WriteU32((c.SP+28u), c.S3);
            a.WriteU32((c.SP+24u), c.S2);
            a.WriteU32((c.SP+16u), c.S0);
            c.V1 = a.ReadU16((c.S1+44u));
            c.V0 = unchecked((uint)(c.V1 < (uint)5u ? 1 : 0));
            // States of 5 or more skip all work. The shift still runs so V0 holds state*4, the
            // same value the in-range path computes.
            if (c.V0 == 0u) { c.V0 = c.V1 << 2; goto L_6;}
            c.V0 = c.V1 << 2;
            // Each state reads its 4-byte entry from a table, and the switch then matches that
            // target address against the known case labels.
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32((c.At-28244u));
            switch (c.V0)
            {
                // Setup case: after TE3_InitializeEntity it stores fixed values at 84, 22, 24 and
                // 108 and sets a bit in byte 25. It then calls a fixed routine with A0=1589.
                case 2149346968u:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0+2132u;
                    c.RA = 2149346984u;
                    TE3_InitializeEntity(c, m);
                    c.A0 = 1589u;
                    c.V0 = 5u;
                    a.WriteU16((c.S1+84u), (ushort)c.V0);
                    c.V0 = 33515u;
                    a.WriteU16((c.S1+22u), (ushort)c.V0);
                    c.V0 = 48u;
                    a.WriteU8((c.S1+24u), (byte)c.V0);
                    c.V0 = a.ReadU8((c.S1+25u));
                    c.V1 = 96u;
                    a.WriteU8((c.S1+108u), (byte)c.V1);
                    c.V0 = unchecked((uint)(c.V0 | (uint)8u));
                    a.WriteU8((c.S1+25u), (byte)c.V0);
                    c.RA = 2149347036u;
                    Dispatcher.Call(c, m, 2149333508u);
                    goto case 2149347036u;
                case 2149347036u:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0+6568u;
                    c.A1 = c.S1;
                    c.RA = 2149347052u;
                    TE3_AnimateEntity(c, m);
                    // A zero result from TE3_AnimateEntity calls func_801BEB38 with 2. A nonzero
                    // result leaves the state unchanged.
                    if (c.V0 != 0) { break;}
                    c.A0 = 2u;
                    c.RA = 2149347068u;
                    func_801BEB38(c, m);
                    break;
                // Launch case: writes 32773 (the low 16 bits of 4294934533) at 84 and 75 at 90,
                // and sets both scale halfwords at 26 and 28 to 128. It also sets byte 108 to 128
                // and the low bits in byte 25.
                case 2149347076u:
                    c.A0 = 1627u;
                    c.S2 = 0u;
                    c.S3 = 2148007936u;
                    c.S3 = c.S3-23544u;
                    c.V0 = 4294934533u;
                    a.WriteU16((c.S1+84u), (ushort)c.V0);
                    c.V0 = 75u;
                    a.WriteU16((c.S1+90u), (ushort)c.V0);
                    c.V0 = 128u;
                    a.WriteU16((c.S1+28u), (ushort)c.V0);
                    a.WriteU16((c.S1+26u), (ushort)c.V0);
                    c.V0 = a.ReadU8((c.S1+25u));
                    c.V1 = 128u;
                    a.WriteU8((c.S1+108u), (byte)c.V1);
                    c.V0 = unchecked((uint)(c.V0 | (uint)3u));
                    a.WriteU8((c.S1+25u), (byte)c.V0);
                    // The state rises by one here, so later frames take the next table entry
                    // instead of repeating the launch.
                    c.V0 = a.ReadU16((c.S1+44u));
                    c.V1 = a.ReadU8((c.S1+25u));
                    c.V0 = unchecked((uint)(c.V0 + (uint)1u));
                    c.V1 = unchecked((uint)(c.V1 | (uint)8u));
                    a.WriteU16((c.S1+44u), (ushort)c.V0);
                    a.WriteU8((c.S1+25u), (byte)c.V1);
                    c.RA = 2149347168u;
                    Dispatcher.Call(c, m, 2149333508u);
                    c.A0 = c.S3;
                    // Tries three times (S2 = 0, 1, 2) to get a new record through the fixed
                    // routine, with S3 and S3+6016 as its bounds. A zero result skips that child
                    // without stopping the loop.
                    L_3:;
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = c.S3+6016u;
                    c.RA = 2149347180u;
                    Dispatcher.Call(c, m, 2149312360u);
                    c.S0 = c.V0;
                    c.A0 = 32u;
                    if (c.S0 == 0u) { goto L_2;}
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149347204u;
                    TE3_CreateEntityFromEntity(c, m);
                    // Each child copies its spawner through TE3_CreateEntityFromEntity and then
                    // gets its own index 0, 1 or 2 at offset 48.
                    a.WriteU16((c.S0+48u), (ushort)c.S2);
                    L_2:;
                    c.S2 = unchecked((uint)(c.S2 + (uint)1u));
                    c.V0 = unchecked((uint)((int)c.S2 < (int)3 ? 1 : 0));
                    if (c.V0 == 0) { goto L_4;}
                    c.A0 = c.S3;
                    goto L_3;
                    L_4:;
                    c.A0 = c.S3;
                    goto case 2149347224u;
                case 2149347224u:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0+6620u;
                    c.A1 = c.S1;
                    // Each frame in this state both scale halfwords grow by 64 and byte 108 drops
                    // by 4. From the launch values that is 192 and 124 on the first frame, then
                    // 256 and 120.
                    c.V0 = a.ReadU16((c.A1+28u));
                    c.V1 = a.ReadU8((c.A1+108u));
                    c.V0 = unchecked((uint)(c.V0 + (uint)64u));
                    c.V1 = unchecked((uint)(c.V1 + (uint)252u));
                    a.WriteU16((c.A1+28u), (ushort)c.V0);
                    a.WriteU16((c.A1+26u), (ushort)c.V0);
                    a.WriteU8((c.A1+108u), (byte)c.V1);
                    c.RA = 2149347268u;
                    TE3_AnimateEntity(c, m);
                    // When animation returns zero, func_801BEB38 is called with 4.
                    if (c.V0 != 0) { break;}
                    c.A0 = 4u;
                    c.RA = 2149347284u;
                    func_801BEB38(c, m);
                    break;
                // The final case only destroys the record.
                case 2149347292u:
                    c.A0 = c.S1;
                    c.RA = 2149347300u;
                    TE3_DestroyEntity(c, m);
                    break;
                // Targets not handled by the cases above are run through the dispatcher, and the
                // method then returns straight away without the register restore below.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Restores the saved registers and RA and releases the 40-byte frame, in the same
            // slots the prologue used.
            L_6:;
            c.RA = a.ReadU32((c.SP+32u));
            c.S3 = a.ReadU32((c.SP+28u));
            c.S2 = a.ReadU32((c.SP+24u));
            c.S1 = a.ReadU32((c.SP+20u));
            c.S0 = a.ReadU32((c.SP+16u));
            c.SP = c.SP+40u;
        }
    }
}
