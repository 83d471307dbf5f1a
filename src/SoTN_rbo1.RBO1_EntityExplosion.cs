/*
 * Runs three per-frame entity routines against an emulated register context and memory: an
 * explosion effect, a helper that redraws an item's square and sets its brightness, and a
 * step-driven handler for an equipment item dropped into the world. Each routine takes the entity
 * pointer in A0, keeps it in S0 and reads its state from fixed offsets. The halfword at offset 44
 * acts as a step counter, and zero there selects setup. Registers that must survive are spilled to
 * a frame carved from SP and reloaded in reverse on the normal exit. The drop handler calls the
 * blink helper each frame once its step reaches 2, passing it the countdown held at offset 124.
 * Other routines are reached either directly or through Dispatcher.Call with an address read from
 * memory.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_EntityExplosion(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is any other IMemory implementation, so
            // callers must pass PSMemory.
            PSMemory psMem = (PSMemory)m;

            // The 24-byte frame holds S0 at +16 and RA at +20. The method reloads both and
            // releases the frame once either branch finishes.
            c.SP -= 24u;
            psMem.WriteU32((c.SP + 16u), (uint)(c.S0));
            c.S0 = c.A0;
            psMem.WriteU32((c.SP + 20u), (uint)(c.RA));
            // A zero step means this is the entity's first frame, so setup runs. Any other value
            // takes the per-frame branch.
            c.V0 = psMem.ReadU16((c.S0 + 44u));
            if (c.V0 == 0){
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 1088u);
                c.RA = 2149165088u;
                RBO1_InitializeEntity(c,m);
                c.V0 = 2u;
                // The halfword at 84 is set to 2, and the halfwords at 80 and 82 are cleared
                // before the parameter at 48 is decoded.
                psMem.WriteU16((c.S0 + 84u), (ushort)(c.V0));
                c.V0 = psMem.ReadU16((c.S0 + 48u));
                c.V1 = (48u);
                psMem.WriteU16((c.S0 + 80u), (ushort)(0));
                psMem.WriteU16((c.S0 + 82u), (ushort)(0));
                // Bits 4–7 of the parameter choose the byte at 24. If they are zero it stays 48.
                // Otherwise 48 is overwritten with 16, and 33173 is stored at 22. For example,
                // parameter 0x0123 masks to 0x20, so the second path runs.
                c.V0 = c.V0 & 240U;
                if (c.V0 == 0){
                    psMem.WriteU8((c.S0 + 24u), (byte)(c.V1));
                }else{
                    psMem.WriteU8((c.S0 + 24u), (byte)(c.V1));
                    c.V0 = 33173u;
                    psMem.WriteU16((c.S0 + 22u), (ushort)(c.V0));
                    c.V0 = (16u);
                    psMem.WriteU8((c.S0 + 24u), (byte)(c.V0));
                }
                c.V0 = psMem.ReadU16((c.S0 + 48u));
                // A nonzero high byte is shifted down and stored at 36. For example, 0x0312 stores
                // 3, while a zero high byte leaves offset 36 unchanged.
                c.V0 = c.V0 & 65280U;
                if (c.V0 == 0){
                    c.V0 = c.V0 >> 8;
                }else{
                    c.V0 = c.V0 >> 8;
                    psMem.WriteU16((c.S0 + 36u), (ushort)(c.V0));
                }
                // The parameter is cut to its low nibble and written back, so later frames see
                // only the index. For example, 0x0312 becomes 2, which reads the word at table
                // offset 4644+8 into offset 12.
                c.V0 = psMem.ReadU16((c.S0 + 48u));
                c.V0 = c.V0 & 15U;
                psMem.WriteU16((c.S0 + 48u), (ushort)(c.V0));
                c.V0 = psMem.ReadU16((c.S0 + 48u));
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.V0);
                c.V0 = psMem.ReadU32((c.At + 4644u));
                psMem.WriteU32((c.S0 + 12u), (uint)(c.V0));
            }else{
                // On later frames the word at 12 is added to the word at 4. The same low-nibble
                // index, times 4, then picks the word at 4816 that is passed to RBO1_AnimateEntity
                // with the entity in A1.
                c.V0 = psMem.ReadU32((c.S0 + 4u));
                c.A0 = psMem.ReadU32((c.S0 + 12u));
                c.V1 = psMem.ReadU16((c.S0 + 48u));
                c.V0 = (uint)(c.V0 + c.A0);
                c.V1 = c.V1 << 2;
                psMem.WriteU32((c.S0 + 4u), (uint)(c.V0));
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.V1);
                c.A0 = psMem.ReadU32((c.At + 4816u));
                c.A1 = c.S0;
                c.RA = 2149165256u;
                RBO1_AnimateEntity(c,m);
                // If V0 is zero after the animation call, the entity is destroyed. Otherwise it
                // stays for the next frame.
                if (c.V0 == 0){
                    c.A0 = c.S0;
                    c.RA = 2149165272u;
                    DestroyEntity_rbo1(c,m);
                }
            }
            c.RA = psMem.ReadU32((c.SP + 20u));
            c.S0 = psMem.ReadU32((c.SP + 16u));
            c.SP += 24u;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_BlinkItem(CpuContext c, IMemory m)
        {
            PSMemory psMem = (PSMemory)m;

            // Expects the entity in A0 and a countdown in A1. Halfwords at 2 and 6 give the
            // centre, and the corners are placed 7 units either side, e.g. a centre x of 100 gives
            // 93 and 107.
            c.A2 = psMem.ReadU16((c.A0 + 2u));
            c.V1 = psMem.ReadU32((c.A0 + 100u));
            c.A3 = c.A2 - 7u;
            c.A2 = c.A2 + 7u;
            // These shifts and adds compute index×52: 2n, 3n, 12n, 13n and then 52n. For example,
            // the primitive index 3 from offset 100 gives byte offset 156 past the base.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = (uint)(c.V1 + 28652u);
            c.T0 = (uint)(c.V0 + c.V1);
            // The corners are written as (8,10)=(x−7,y−7), (20,22)=(x+7,y−7), (32,34)=(x−7,y+7)
            // and (44,46)=(x+7,y+7), which makes a 14-unit square.
            psMem.WriteU16((c.T0 + 32u), (ushort)(c.A3));
            psMem.WriteU16((c.T0 + 8u), (ushort)(c.A3));
            psMem.WriteU16((c.T0 + 44u), (ushort)(c.A2));
            psMem.WriteU16((c.T0 + 20u), (ushort)(c.A2));
            c.V0 = psMem.ReadU16((c.A0 + 6u));
            // Bit 1 of the countdown picks 255 or 128 for all twelve bytes, three per corner. As
            // the count falls the value alternates every two frames (3,2 → 255; 1,0 → 128), and it
            // stays at 128 once the count reaches 0.
            c.A1 = c.A1 & 2U;
            c.V1 = (uint)(c.V0 - 7u);
            c.V0 = (uint)(c.V0 + 7u);
            psMem.WriteU16((c.T0 + 22u), (ushort)(c.V1));
            psMem.WriteU16((c.T0 + 10u), (ushort)(c.V1));
            psMem.WriteU16((c.T0 + 46u), (ushort)(c.V0));
            psMem.WriteU16((c.T0 + 34u), (ushort)(c.V0));
            if (c.A1 == 0){
                c.V0 = (128u);
            }else{
                c.V0 = 255u;
            }
            psMem.WriteU8((c.T0 + 42u), (byte)(c.V0));
            psMem.WriteU8((c.T0 + 30u), (byte)(c.V0));
            psMem.WriteU8((c.T0 + 18u), (byte)(c.V0));
            psMem.WriteU8((c.T0 + 6u), (byte)(c.V0));
            psMem.WriteU8((c.T0 + 41u), (byte)(c.V0));
            psMem.WriteU8((c.T0 + 29u), (byte)(c.V0));
            psMem.WriteU8((c.T0 + 17u), (byte)(c.V0));
            psMem.WriteU8((c.T0 + 5u), (byte)(c.V0));
            psMem.WriteU8((c.T0 + 40u), (byte)(c.V0));
            psMem.WriteU8((c.T0 + 28u), (byte)(c.V0));
            psMem.WriteU8((c.T0 + 16u), (byte)(c.V0));
            psMem.WriteU8((c.T0 + 4u), (byte)(c.V0));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_EntityEquipItemDrop(CpuContext c, IMemory m)
        {
            PSMemory psMem = (PSMemory)m;

            // The 96-byte frame keeps S0–S5 and RA at 64–88. SP+16 is a scratch buffer that the
            // probe calls fill, and the code reads its word at +16 and its halfword at +40.
            c.SP -= 96u;
            psMem.WriteU32((c.SP + 64u), (uint)(c.S0));
            c.S0 = c.A0;
            psMem.WriteU32((c.SP + 88u), (uint)(c.RA));
            psMem.WriteU32((c.SP + 84u), (uint)(c.S5));
            psMem.WriteU32((c.SP + 80u), (uint)(c.S4));
            psMem.WriteU32((c.SP + 76u), (uint)(c.S3));
            psMem.WriteU32((c.SP + 72u), (uint)(c.S2));
            psMem.WriteU32((c.SP + 68u), (uint)(c.S1));
            // S2 keeps the parameter with bit 15 cleared for the whole call. The drawing and
            // collect steps use it as the item number, and the hover step tests bit 15 separately.
            c.V1 = psMem.ReadU16((c.S0 + 48u));
            c.V0 = psMem.ReadU16((c.S0 + 44u));
            // The unsigned subtract makes steps 0 and 1 wrap to large values, so only steps 2–4
            // pass the test. Within those steps, a nonzero byte at 72 forces the step to 5; for
            // example, step 3 becomes 5.
            c.V0 = c.V0 - 2u;
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            if (c.V0 == 0){
                c.S2 = c.V1 & 32767U;
            }else{
                c.S2 = c.V1 & 32767U;
                c.V0 = psMem.ReadU8((c.S0 + 72u));
                if (c.V0 == 0){
                    c.V0 = 5u;
                }else{
                    c.V0 = 5u;
                    psMem.WriteU16((c.S0 + 44u), (ushort)(c.V0));
                }
            }
            c.V1 = psMem.ReadU16((c.S0 + 44u));
            // Steps 6 and above skip the jump table and go straight to the blink block below.
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            if (c.V0 == 0){
                c.V0 = c.V1 << 2;
            }else{
                c.V0 = c.V1 << 2;
                // Each step picks a word from the table at 7964. Known values map to the labels
                // below, and any other value is handed to the dispatcher, after which the method
                // returns.
                c.At = 2149122048u;
                c.At = (uint)(c.At + c.V0);
                c.V0 = psMem.ReadU32((c.At + 7964u));
                uint target = c.V0;
                if (target <= 2149166224u){
                    if (target == 2149165584u){goto L_Init;}
                    if (target == 2149165672u){goto L_AllocSlot;}
                    if (target == 2149166224u){goto L_Falling;}
                }else{
                    if (target == 2149166452u){goto L_Hover;}
                    if (target == 2149166560u){goto L_Flash;}
                    if (target == 2149166672u){goto L_Collect;}
                }
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;

            L_Init:
                c.V0 = 2147745792u;
                // If the global word is zero, the entity is initialised with the 1076 table and
                // its countdown is cleared. Otherwise a pointer is stored at 40, 48 is cleared, 38
                // is set to 3, and the entity is passed to RBO1_EntityPrizeDrop before leaving.
                c.V0 = psMem.ReadU32((c.V0 - 13920u));
                if (c.V0 == 0){
                    c.A0 = 0u;
                }else{
                    c.A0 = 0u;
                    c.V0 = 2149187584u;
                    c.V0 = c.V0 - 24708u;
                    psMem.WriteU32((c.S0 + 40u), (uint)(c.V0));
                    c.V0 = 3u;
                    psMem.WriteU16((c.S0 + 48u), (ushort)(0));
                    psMem.WriteU16((c.S0 + 38u), (ushort)(c.V0));
                    c.RA = 2149165632u;
                    func_8019919C(c,m);
                    c.A0 = c.S0;
                    c.RA = 2149165640u;
                    RBO1_EntityPrizeDrop(c,m);
                    goto L_Exit;
                }
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 1076u);
                c.RA = 2149165664u;
                RBO1_InitializeEntity(c,m);
                psMem.WriteU16((c.S0 + 124u), (ushort)(0));
                goto L_Blinking;

            L_AllocSlot:
                c.A2 = c.SP + 16u;
                c.A0 = (uint)(short)psMem.ReadU16((c.S0 + 2u));
                c.A1 = (uint)(short)psMem.ReadU16((c.S0 + 6u));
                c.V0 = 2147745792u;
                c.V0 = psMem.ReadU32((c.V0 - 14404u));
                c.A3 = 0u;
                c.RA = 2149165704u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = psMem.ReadU32((c.SP + 16u));
                c.V0 = c.V0 & 7U;
                if (c.V0 != 0){
                    c.S1 = 0u;
                    goto L_Destroy;
                }
                c.S1 = 0u;
                c.S5 = 2149187584u;
                c.S5 = (uint)(c.S5 + 7968u);
                // This scans the 32 halfword slots at 7968 for a zero entry. The pair <<16 and
                // >>15 turns S1 into a sign-extended byte offset S1×2. S1 is left on the free
                // slot, or reaches 32 when none is free.
                c.V0 = c.S1 << 16;
                while (true){
                    // Interrupts are polled on every pass, so pending events are serviced during
                    // the scan.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = (uint)(c.V0 + c.S5);
                    c.V0 = psMem.ReadU16((c.V0));
                    if (c.V0 == 0){
                        c.V0 = c.S1 + 1u;
                        goto L_SlotFound;
                    }
                    c.V0 = c.S1 + 1u;
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                    if (c.V0 == 0){
                        break;
                    }
                    c.V0 = c.S1 << 16;
                }
                c.V0 = c.S1 << 16;

            L_SlotFound:
                c.V0 = c.S1 << 16;
                // A slot index of 32 or more means no slot was free, and the entity is destroyed
                // at the shared path below.
                c.S4 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                if (c.V0 != 0){
                    // A nonzero id n at 148 sets bit (n−1)&7 of byte (n−1)>>3 in the flag bytes.
                    // For example, n = 10 gives 9, so bit 1 of byte 1 is ORed in. A zero id leaves
                    // the flags untouched.
                    c.V0 = (uint)(short)psMem.ReadU16((c.S0 + 148u));
                    if (c.V0 == 0){
                        c.A0 = c.V0;
                    }else{
                        c.A0 = c.V0;
                        c.A0 = c.A0 - 1u;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = c.A0 & 7U;
                        c.V0 = 1u;
                        c.At = 2147745792u;
                        c.At = (uint)(c.At + c.A1);
                        c.V1 = psMem.ReadU8((c.At - 16484u));
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.At = 2147745792u;
                        c.At = (uint)(c.At + c.A1);
                        psMem.WriteU8((c.At - 16484u), (byte)(c.V1));
                    }
                    // This requests a primitive with A0 = 4 and A1 = 1. The result is
                    // sign-extended from 16 bits, and −1 (4294967295) sends the entity to
                    // destruction.
                    c.A0 = 4u;
                    c.V0 = 2147745792u;
                    c.V0 = psMem.ReadU32((c.V0 - 14408u));
                    c.A1 = 1u;
                    c.RA = 2149165896u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.V0 = 4294967295u;
                    if (c.S3 != c.V0){
                        c.V1 = 8388608u;
                        goto L_SetupGraphics;
                    }
                    c.V1 = 8388608u;
                }
                c.A0 = c.S0;
                c.RA = 2149165924u;
                DestroyEntity_rbo1(c,m);
                goto L_Exit;

            L_SetupGraphics:
                c.V0 = psMem.ReadU32((c.S0 + 52u));
                // The primitive index is kept at 100 for the blink and flash code, bit 0x800000 is
                // set in the flags at 52, and 480 is written to the chosen slot so later scans
                // skip it.
                psMem.WriteU32((c.S0 + 100u), (uint)(c.S3));
                c.V0 = c.V0 | c.V1;
                psMem.WriteU32((c.S0 + 52u), (uint)(c.V0));
                c.V0 = c.S4 << 1;
                c.V0 = c.V0 + c.S5;
                c.V1 = 480u;
                psMem.WriteU16((c.V0), (ushort)(c.V1));
                // Items below 169 use 52-byte records (n×52, built as in RBO1_BlinkItem) from the
                // pointer at −14288, reading halfwords 44 and 46. Others use (n−169)×32 in the
                // −14284 table, reading halfwords 24 and 26; for example, item 170 gives offset
                // 32.
                c.V1 = c.S2 & 65535U;
                c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
                if (c.V0 == 0){
                    psMem.WriteU16((c.S0 + 140u), (ushort)(c.S1));
                }else{
                    psMem.WriteU16((c.S0 + 140u), (ushort)(c.S1));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 2147745792u;
                    c.V1 = psMem.ReadU32((c.V1 - 14288u));
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = psMem.ReadU16((c.V0 + 44u));
                    c.A1 = psMem.ReadU16((c.V0 + 46u));
                    goto L_LoadIcon;
                }
                c.S2 = c.S2 - 169u;
                c.V0 = c.S2 & 65535U;
                c.V1 = 2147745792u;
                c.V1 = psMem.ReadU32((c.V1 - 14284u));
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.V1;
                c.A0 = psMem.ReadU16((c.V0 + 24u));
                c.A1 = psMem.ReadU16((c.V0 + 26u));

            L_LoadIcon:
                c.V0 = 2147745792u;
                // The icon loader is called with the two record halfwords in A0 and A1 and the
                // slot in A2.
                c.V0 = psMem.ReadU32((c.V0 - 14292u));
                c.A2 = c.S4;
                c.RA = 2149166080u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S3 << 1;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = (uint)(c.V1 + 28652u);
                c.A3 = c.V0 + c.V1;
                // The slot picks the values in the primitive's four byte pairs. Bits 0–2 give c =
                // (slot&7)×16, stored as c|1 or c|15. Bits 3–4 give r = (slot&24)×2, stored as
                // r|129 or r|143. For example, slot 10 gives 33/47 and 145/159.
                c.V1 = c.S1;
                c.A0 = c.V1 & 7U;
                c.A0 = c.A0 << 4;
                c.A1 = c.A0 | 1u;
                c.A0 = c.A0 | 15u;
                c.V1 = c.V1 & 24u;
                c.V1 = c.V1 << 1;
                c.A2 = c.V1 | 129u;
                c.V1 = c.V1 | 143u;
                c.V0 = 26u;
                psMem.WriteU16((c.A3 + 26u), (ushort)(c.V0));
                // The halfword at 14 becomes slot+464, and 26, 38 and 50 get the fixed values 26,
                // 128 and 6.
                c.V0 = c.S1 + 464u;
                psMem.WriteU8((c.A3 + 49u), (byte)(c.V1));
                psMem.WriteU8((c.A3 + 37u), (byte)(c.V1));
                c.V1 = 128u;
                psMem.WriteU16((c.A3 + 14u), (ushort)(c.V0));
                c.V0 = 6u;
                psMem.WriteU8((c.A3 + 36u), (byte)(c.A1));
                psMem.WriteU8((c.A3 + 12u), (byte)(c.A1));
                psMem.WriteU8((c.A3 + 48u), (byte)(c.A0));
                psMem.WriteU8((c.A3 + 24u), (byte)(c.A0));
                psMem.WriteU8((c.A3 + 25u), (byte)(c.A2));
                psMem.WriteU8((c.A3 + 13u), (byte)(c.A2));
                psMem.WriteU16((c.A3 + 38u), (ushort)(c.V1));
                psMem.WriteU16((c.A3 + 50u), (ushort)(c.V0));
                c.V0 = psMem.ReadU16((c.S0 + 44u));
                // The countdown at 124 starts at 128, and the step already read at 368 is advanced
                // at the next-step label.
                psMem.WriteU16((c.S0 + 124u), (ushort)(c.V1));
                goto L_NextStep;

            L_Falling:
                c.V0 = psMem.ReadU32((c.S0 + 12u));
                // A negative word at 12 probes 7 units above the item, and a hit on bits 0 or 2
                // zeroes that word.
                if ((int)c.V0 >= 0){
                    c.A2 = c.SP + 16u;
                }else{
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A0 = (uint)(short)psMem.ReadU16((c.S0 + 2u));
                    c.A1 = (uint)(short)psMem.ReadU16((c.S0 + 6u));
                    c.V0 = 2147745792u;
                    c.V0 = psMem.ReadU32((c.V0 - 14404u));
                    c.A1 = c.A1 - 7u;
                    c.RA = 2149166272u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = psMem.ReadU32((c.SP + 16u));
                    c.V0 = c.V0 & 5U;
                    if (c.V0 != 0){
                        psMem.WriteU32((c.S0 + 12u), (uint)(0));
                    }
                }
                c.RA = 2149166304u;
                func_80198910(c,m);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)psMem.ReadU16((c.S0 + 2u));
                c.A1 = (uint)(short)psMem.ReadU16((c.S0 + 6u));
                c.V0 = 2147745792u;
                c.V0 = psMem.ReadU32((c.V0 - 14404u));
                // Next, a probe 7 units below runs. A hit while the word at 12 is positive clears
                // the words at 8 and 12, sets the byte at 128 to 240, adds the halfword at SP+40
                // to y and advances the step. That path skips the fixed-address call at 425.
                c.A1 = c.A1 + 7u;
                c.RA = 2149166340u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = psMem.ReadU32((c.SP + 16u));
                c.V0 = c.V0 & 5U;
                if (c.V0 != 0){
                    c.V0 = psMem.ReadU32((c.S0 + 12u));
                    if ((int)c.V0 <= 0){
                        c.V0 = 240u;
                    }else{
                        c.V0 = 240u;
                        psMem.WriteU32((c.S0 + 8u), (uint)(0));
                        psMem.WriteU32((c.S0 + 12u), (uint)(0));
                        c.A0 = psMem.ReadU16((c.SP + 40u));
                        c.V1 = psMem.ReadU16((c.S0 + 44u));
                        psMem.WriteU8((c.S0 + 128u), (byte)(c.V0));
                        c.V0 = psMem.ReadU16((c.S0 + 6u));
                        c.V1 = c.V1 + 1u;
                        c.V0 = c.V0 + c.A0;
                        psMem.WriteU16((c.S0 + 6u), (ushort)(c.V0));
                        psMem.WriteU16((c.S0 + 44u), (ushort)(c.V1));
                        goto L_FieldCollision;
                    }
                }
                c.RA = 2149166428u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149157184u);

            L_FieldCollision:
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 4632u);
                c.A1 = 2u;
                c.RA = 2149166444u;
                RBO1_CheckFieldCollision(c,m);
                goto L_Blinking;

            L_Hover:
                c.A0 = 1u;
                c.RA = 2149166460u;
                RBO1_PrizeDropFall2(c,m);
                // If bit 15 of the parameter is set, 16 is written into this item's slot.
                // Otherwise the byte timer at 128 counts down, and at zero it is reloaded with 80
                // and the step advances. For example, 240 frames pass before the reload.
                c.V0 = psMem.ReadU16((c.S0 + 48u));
                c.V0 = c.V0 & 32768U;
                if (c.V0 != 0){
                    c.V1 = 16u;
                    goto L_ReleaseSlot;
                }
                c.V1 = 16u;
                c.V0 = psMem.ReadU8((c.S0 + 128u));
                c.V0 = c.V0 - 1u;
                psMem.WriteU8((c.S0 + 128u), (byte)(c.V0));
                c.V0 = c.V0 & 255U;
                if (c.V0 != 0){
                    c.V1 = 80u;
                    goto L_Blinking;
                }
                c.V1 = 80u;
                c.V0 = psMem.ReadU16((c.S0 + 44u));
                psMem.WriteU8((c.S0 + 128u), (byte)(c.V1));

            L_NextStep:
                c.V0 = c.V0 + 1u;
                psMem.WriteU16((c.S0 + 44u), (ushort)(c.V0));
                goto L_Blinking;

            L_ReleaseSlot:
                c.V0 = (uint)(short)psMem.ReadU16((c.S0 + 140u));
                c.V0 = c.V0 << 1;
                c.At = 2149187584u;
                c.At = (uint)(c.At + c.V0);
                psMem.WriteU16((c.At + 7968u), (ushort)(c.V1));
                goto L_Blinking;

            L_Flash:
                c.A0 = 1u;
                c.RA = 2149166568u;
                RBO1_PrizeDropFall2(c,m);
                c.V0 = psMem.ReadU8((c.S0 + 128u));
                // Adding 255 and keeping the low byte counts down by one. At zero the item is
                // destroyed. Bit 1 of the new count, unaffected by the extra 256, picks 8 or 2 for
                // the primitive's halfword at 50.
                c.A0 = c.V0 + 255u;
                c.V0 = c.A0;
                psMem.WriteU8((c.S0 + 128u), (byte)(c.V0));
                c.V0 = c.V0 & 255U;
                if (c.V0 == 0){
                    goto L_Destroy;
                }
                c.V1 = psMem.ReadU32((c.S0 + 100u));
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = (uint)(c.V1 + 28652u);
                c.A3 = c.V0 + c.V1;
                c.V0 = c.A0 & 2U;
                if (c.V0 == 0){
                    c.V0 = 8u;
                }else{
                    c.V0 = 8u;
                    psMem.WriteU16((c.A3 + 50u), (ushort)(c.V0));
                    goto L_Blinking;
                }
                c.V0 = 2u;
                psMem.WriteU16((c.A3 + 50u), (ushort)(c.V0));
                goto L_Blinking;

            L_Collect:
                c.S1 = 2148073472u;
                c.S1 = (uint)(c.S1 + 29712u);
                c.V0 = psMem.ReadU32((c.S1));
                if (c.V0 != 0){
                    c.A0 = 2148073472u;
                    c.A0 = psMem.ReadU32((c.A0 + 29716u));
                    c.V0 = 2147745792u;
                    c.V0 = psMem.ReadU32((c.V0 - 14412u));
                    c.RA = 2149166724u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    psMem.WriteU32((c.S1), (uint)(0));
                }
                c.V0 = 2147745792u;
                c.V0 = psMem.ReadU32((c.V0 - 14372u));
                c.A0 = 1660u;
                c.RA = 2149166748u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The record table is chosen as at 302, with A1 set to 0 for items below 169 and 2
                // otherwise. The record's first word is kept in S1 for RBO1_BottomCornerText,
                // which is called with A1 = 1 before the entity is destroyed.
                c.A0 = c.S2 & 65535U;
                c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
                if (c.V0 == 0){
                    c.V0 = c.A0 << 1;
                }else{
                    c.V0 = c.A0 << 1;
                    c.A1 = 0u;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V1 = 2147745792u;
                    c.V1 = psMem.ReadU32((c.V1 - 14288u));
                    c.V0 = c.V0 << 2;
                    goto L_ItemName;
                }
                c.S2 = c.S2 - 169u;
                c.A0 = c.S2 & 65535U;
                c.A1 = 2u;
                c.V1 = 2147745792u;
                c.V1 = psMem.ReadU32((c.V1 - 14284u));
                c.V0 = c.A0 << 5;

            L_ItemName:
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792u;
                c.V1 = psMem.ReadU32((c.V1 - 14260u));
                c.S1 = psMem.ReadU32((c.V0));
                c.RA = 2149166844u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                c.A0 = c.S1;
                c.A1 = 1u;
                c.RA = 2149166856u;
                RBO1_BottomCornerText(c,m);

            L_Destroy:
                c.A0 = c.S0;
                c.RA = 2149166864u;
                DestroyEntity_rbo1(c,m);
            }

        L_Blinking:
            c.V0 = psMem.ReadU16((c.S0 + 44u));
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 == 0){
                c.V0 = psMem.ReadU16((c.S0 + 124u));
                if (c.V0 != 0){
                    c.V0 = psMem.ReadU16((c.S0 + 124u));
                    c.V0 = c.V0 - 1u;
                    psMem.WriteU16((c.S0 + 124u), (ushort)(c.V0));
                }
                c.A1 = psMem.ReadU16((c.S0 + 124u));
                c.A0 = c.S0;
                c.RA = 2149166928u;
                RBO1_BlinkItem(c,m);
            }

        L_Exit:
            c.RA = psMem.ReadU32((c.SP + 88u));
            c.S5 = psMem.ReadU32((c.SP + 84u));
            c.S4 = psMem.ReadU32((c.SP + 80u));
            c.S3 = psMem.ReadU32((c.SP + 76u));
            c.S2 = psMem.ReadU32((c.SP + 72u));
            c.S1 = psMem.ReadU32((c.SP + 68u));
            c.S0 = psMem.ReadU32((c.SP + 64u));
            c.SP += 96u;
        }
    }
}
