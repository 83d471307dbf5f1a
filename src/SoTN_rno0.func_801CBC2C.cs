/*
 * Runs one update of an entity whose address arrives in A0 and stays in S1 for the whole call. The
 * halfword step at +44 picks a handler through a table of code addresses, and the halfword at +46
 * orders the work inside that handler. Handlers create and steer child entities that sit at S1 +
 * index*188. They feed shared helpers with data tables chosen by the byte at +132, and move +44 or
 * +46 on once those helpers leave +176 and +180 clear. Most paths end in a common tail. It copies
 * +20 into every part listed at 0x80182748, clears each part's +168 byte, publishes +176 and +180
 * to two globals, and restores the 136-byte frame. The blocks after that tail address the entity
 * through S2 instead, and they leave through a 32-byte frame layout or by calling another routine.
 */
namespace Recompiled
{
    public static unsafe partial class SoTN_rno0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801CBC2C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // Every read and write below goes through the PSMemory view. The explicit cast throws
            // InvalidCastException if m is any other IMemory implementation.
            var _m = (ZalriVel.Runtime.Memory.PSMemory)m;
            // Reserves 136 bytes of stack. RA and S0–S4 are saved at SP+112..132 and reloaded at
            // restore_frame. SP+16 and SP+40 are also used as scratch by the contact checks
            // further down.
            c.SP = c.SP - 136;
            // S1 keeps the entity's base address from here on, so every +N offset is relative to
            // it. Child slots are S1 + index*188.
            _m.WriteU32((c.SP + 116), c.S1); c.S1 = c.A0;
            _m.WriteU32((c.SP + 132), c.RA);
            _m.WriteU32((c.SP + 128), c.S4);
            _m.WriteU32((c.SP + 124), c.S3);
            _m.WriteU32((c.SP + 120), c.S2);
            _m.WriteU32((c.SP + 112), c.S0);
            // This check only applies when the step is odd. If so and either of the low two bits
            // of the byte at +72 is set, func_801CA4BC is called with 0xC. The step is read again
            // after these checks, so the handler that runs is chosen from whatever +44 holds at
            // that point.
            c.V0 = _m.ReadU16((c.S1 + 44));
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0x0)
            {
                c.V0 = _m.ReadU8((c.S1 + 72));
                c.V0 = c.V0 & 0x3;
                if (c.V0 != 0x0)
                {
                    c.A0 = 0xC;
                    c.RA = 0x801CBC7C;
                    func_801CA4BC(c, m);
                }
            }
            // When bit 0x100 of the word at +52 is set and the step is below 24, sound 0x742 plays
            // and func_801CA4BC is called with 0x18. Steps of 24 and above skip both calls.
            c.V0 = _m.ReadU32((c.S1 + 52));
            c.V0 = c.V0 & 0x100;
            if (c.V0 != 0x0)
            {
                c.V0 = _m.ReadU16((c.S1 + 44));
                c.V0 = (c.V0 < 0x18) ? 1u : 0u;
                if (c.V0 != 0x0)
                {
                    c.A0 = 0x742;
                    c.RA = 0x801CBCAC;
                    RNO0_PlaySfxPositional(c, m);
                    c.A0 = 0x18;
                    c.RA = 0x801CBCB4;
                    func_801CA4BC(c, m);
                }
            }
            c.V1 = _m.ReadU16((c.S1 + 44));
            // Steps 0–24 index a table of 25 words at 0x801B5EDC (0x801B0000 + 24284), four bytes
            // per step. For example, step 3 reads the word at 0x801B5EE8. A step of 25 or more
            // goes straight to the common tail, and no handler runs.
            c.V0 = (c.V1 < 0x19) ? 1u : 0u;
            uint target;
            if (c.V0 == 0x0)
            {
                c.V0 = c.V1 << 2;
                goto L_801CC990;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = _m.ReadU32((c.At + 24284));
            target = c.V0;
            // The binary comparison maps each known table value to its label. Any other value is
            // called through the dispatcher, and this method then returns at once without running
            // the common tail.
            if (target <= 0x801CBF50)
            {
                if (target <= 0x801CBD58)
                {
                    if (target == 0x801CBCE0) goto L_801CBCE0; else if (target == 0x801CBD18) goto L_801CBD18; else if (target == 0x801CBD58) goto L_801CBD58;
                }
                else
                {
                    if (target == 0x801CBE50) goto L_801CBE50; else if (target == 0x801CBE6C) goto L_801CBE6C; else if (target == 0x801CBF50) goto L_801CBF50;
                }
            }
            else if (target <= 0x801CC3BC)
            {
                if (target == 0x801CC06C) goto L_801CC06C; else if (target == 0x801CC298) goto L_801CC298; else if (target == 0x801CC3BC) goto L_801CC3BC;
            }
            else if (target <= 0x801CC7EC)
            {
                if (target == 0x801CC76C) goto L_801CC76C; else if (target == 0x801CC7EC) goto L_801CC7EC;
            }
            else
            {
                if (target == 0x801CC898) goto L_801CC898; else if (target == 0x801CC990) goto L_801CC990;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        L_801CBCE0:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB88;
            c.RA = 0x801CBCF0;
            RNO0_InitializeEntity(c, m);
            c.A0 = _m.ReadU16((c.S1 + 48));
            c.V1 = _m.ReadU16((c.S1 + 36));
            c.V0 = 0x3;
            _m.WriteU16((c.S1 + 86), (ushort)c.V0);
            c.V0 = 0x6;
            _m.WriteU8((c.S1 + 70), (byte)c.V0);
            _m.WriteU8((c.S1 + 71), (byte)c.V0);
            c.V1 = (uint)((int)c.V1 + (int)0x8);
            _m.WriteU16((c.S1 + 20), (ushort)c.A0);
            _m.WriteU16((c.S1 + 36), (ushort)c.V1);
        L_801CBD18:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x26A0;
            c.RA = 0x801CBD28;
            RNO0_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0x0)
            {
                goto L_801CC990;
            }
            c.RA = 0x801CBD3C;
            RNO0_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 0x1;
            c.V1 = _m.ReadU16((c.S1 + 44));
            c.V0 = c.V0 ^ 0x1;
            _m.WriteU16((c.S1 + 20), (ushort)c.V0);
            c.V1 = (uint)((int)c.V1 + (int)0x1);
            _m.WriteU16((c.S1 + 44), (ushort)c.V1);
            goto L_801CC990;
        L_801CBD58:
            c.S4 = 0x80180000;
            c.S4 = c.S4 + 0x26B0;
            c.V0 = (uint)(short)_m.ReadU16(c.S4);
            c.V1 = _m.ReadU16(c.S4);
            if (c.V0 == 0x0)
            {
                c.S3 = c.S1;
            }
            else
            {
                c.S3 = c.S1;
                c.S2 = (uint)((int)c.S4 + (int)0x8);
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The shifts and subtractions compute index*188: (index*3*16 - index)*4. For
                    // index 2 that is (96-2)*4 = 376, so the child lives at S1+376.
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.S0 = (uint)((int)c.S1 + (int)c.V0);
                    c.A0 = 0x33;
                    c.A1 = c.S0;
                    c.RA = 0x801CBDA0;
                    // Kind 0x33 is created in the child slot before any of the slot's fields are
                    // written here. The child's +158 takes record +4, +160 takes the address of
                    // the slot named by record +2, and +48 takes record +6 plus 0x100.
                    RNO0_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = _m.ReadU16((c.S2 - 4));
                    _m.WriteU16((c.S0 + 158), (ushort)c.V0);
                    c.V1 = (uint)(short)_m.ReadU16((c.S2 - 6));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.S1 + c.V0;
                    _m.WriteU32((c.S0 + 160), c.V0);
                    c.V0 = _m.ReadU16((c.S2 - 2));
                    c.V0 = c.V0 + 0x100;
                    _m.WriteU16((c.S0 + 48), (ushort)c.V0);
                    c.V0 = _m.ReadU16((c.S1 + 36));
                    c.V1 = _m.ReadU16((c.S2 + 0));
                    // Each new child's +96 holds the previously created entity, starting with S1
                    // itself, and its +92 points back at S1. S3 then moves to the new child, and
                    // the child's +36 becomes the parent's +36 plus record +8.
                    c.S4 = (uint)((int)c.S4 + (int)0xA);
                    _m.WriteU32((c.S0 + 96), c.S3);
                    c.S3 = c.S0;
                    _m.WriteU32((c.S3 + 92), c.S1);
                    c.V0 = c.V0 + c.V1;
                    _m.WriteU16((c.S3 + 36), (ushort)c.V0);
                    // The next record's index is read after S4 has moved 10 bytes. A zero value
                    // ends the loop, so the table must end with a zero halfword.
                    c.V0 = (uint)(short)_m.ReadU16(c.S4);
                    c.V1 = _m.ReadU16(c.S4);
                    if (c.V0 == 0x0)
                    {
                        break;
                    }
                    c.S2 = (uint)((int)c.S2 + (int)0xA);
                } while(true);
                c.S2 = (uint)((int)c.S2 + (int)0xA);
            }
            c.A0 = 0x36;
            c.A1 = (uint)((int)c.S1 + (int)0xB04);
            // The parent's +96 ends up pointing at the last child created, or at itself if the
            // table was empty, and its own +92 is cleared. Kind 0x36 is then created in slot 15
            // (0xB04 = 15*188).
            _m.WriteU32((c.S1 + 96), c.S3);
            _m.WriteU32((c.S1 + 92), 0x0);
            c.RA = 0x801CBE24;
            RNO0_CreateEntityFromCurrentEntity(c, m);
            c.V1 = _m.ReadU16((c.S1 + 44));
            // Fields of slot 15 are set through parent offsets. 2980 = 2820+160 links it to slot 5
            // (0x3AC = 5*188). 2868 = 2820+48 gets 0x14, 2978 = 2820+158 gets 0, and 2856 =
            // 2820+36 gets the parent's +36 plus 3.
            c.V0 = (uint)((int)c.S1 + (int)0x3AC);
            _m.WriteU32((c.S1 + 2980), c.V0);
            c.V0 = 0x14;
            _m.WriteU16((c.S1 + 2868), (ushort)c.V0);
            c.V0 = _m.ReadU16((c.S1 + 36));
            _m.WriteU16((c.S1 + 2978), 0x0);
            c.V1 = (uint)((int)c.V1 + (int)0x1);
            c.V0 = (uint)((int)c.V0 + (int)0x3);
            _m.WriteU16((c.S1 + 2856), (ushort)c.V0);
            // The step advances and control falls into the next handler in the same call.
            _m.WriteU16((c.S1 + 44), (ushort)c.V1);
        L_801CBE50:
            c.V0 = 0x3;
            _m.WriteU8((c.S1 + 142), (byte)c.V0);
            c.RA = 0x801CBE5C;
            func_801CA4FC(c, m);
            c.A0 = 0xB;
            c.RA = 0x801CBE64;
            func_801CA4BC(c, m);
            goto L_801CC990;
        L_801CBE6C:
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 0x27F0;
            c.V1 = _m.ReadU8((c.S1 + 132));
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 0x27D8;
            }
            c.A0 = c.S2;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x28A4;
            c.A2 = 0x0;
            c.RA = 0x801CBEA0;
            func_801CA1F0(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CBEA8;
            func_801CA0E4(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CBEB0;
            func_801CA5A0(c, m);
            c.RA = 0x801CBEB8;
            // The fixed-address call comes before the parts are placed from the index list at
            // 0x80182748. The next handler makes the same two calls in the reverse order.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CBA58);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            c.RA = 0x801CBEC8;
            RNO0_polarPlacePartsList(c, m);
            // A +176 value below 2 skips the contact check and goes to the tail.
            c.V0 = _m.ReadU16((c.S1 + 176));
            c.V0 = (uint)(c.V0 < 0x2? 1 : 0);
            if (c.V0 != 0x0)
            {
                c.V0 = 0x9;
                goto L_801CC990;
            }
            // 9 is stored at SP+40 for the addition below, and SP+16 is passed to func_801CA320 as
            // A1. The slot checked comes from the signed halfword at table+6, scaled by 188.
            c.V0 = 0x9;
            _m.WriteU32((c.SP + 40), c.V0);
            c.V1 = (uint)(short)_m.ReadU16((c.S2 + 6));
            c.A1 = (uint)((int)c.SP + (int)0x10);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = (uint)((int)c.S1 + (int)c.V0);
            c.A0 = c.S0;
            c.RA = 0x801CBF08;
            func_801CA320(c, m);
            // A zero at the checked slot's +136 means no contact, and the tail runs.
            c.V0 = _m.ReadU16((c.S0 + 136));
            if (c.V0 == 0x0)
            {
                goto L_801CC990;
            }
            // On contact, the checked slot's +6 grows by the halfword at SP+40 (the 9 stored
            // above). +132 is flipped with XOR 1, so the next call uses the other table of the
            // pair.
            c.V0 = _m.ReadU16((c.S0 + 6));
            c.V1 = _m.ReadU16((c.SP + 40));
            c.V0 = c.V0 + c.V1;
            _m.WriteU16((c.S0 + 6), (ushort)c.V0);
            c.V0 = _m.ReadU8((c.S1 + 132));
            c.V0 = c.V0 ^ 0x1;
            _m.WriteU8((c.S1 + 132), (byte)c.V0);
            c.RA = 0x801CBF40;
            func_801CA4FC(c, m);
            c.A0 = c.S0;
            c.RA = 0x801CBF48;
            func_801CBA80(c, m);
            goto L_801CC990;
        L_801CBF50:
            c.V0 = _m.ReadU16((c.S1 + 46));
            if (c.V0 != 0x0)
            {
                c.V1 = 0x1;
            }
            else
            {
                c.V1 = 0x1;
                c.V0 = _m.ReadU16((c.S1 + 46));
                _m.WriteU16((c.S1 + 176), (ushort)c.V1);
                c.V0 = (uint)((int)c.V0 + (int)0x1);
                _m.WriteU16((c.S1 + 46), (ushort)c.V0);
            }
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 0x27F0;
            c.V1 = _m.ReadU8((c.S1 + 132));
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 0x27D8;
            }
            // Runs the same table selection and helper calls as the previous handler, but with
            // 0x801828DC as the second argument and with the parts placed before the fixed-address
            // call.
            c.A0 = c.S2;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x28DC;
            c.A2 = 0x0;
            c.RA = 0x801CBFA4;
            func_801CA1F0(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CBFAC;
            func_801CA0E4(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CBFB4;
            func_801CA5A0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            c.RA = 0x801CBFC4;
            RNO0_polarPlacePartsList(c, m);
            c.RA = 0x801CBFCC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CBA58);
            c.V0 = _m.ReadU16((c.S1 + 176));
            c.V0 = (uint)(c.V0 < 0x2? 1 : 0);
            if (c.V0 != 0x0)
            {
                c.V0 = 0x9;
                goto L_801CC990;
            }
            c.V0 = 0x9;
            _m.WriteU32((c.SP + 40), c.V0);
            c.V1 = (uint)(short)_m.ReadU16((c.S2 + 6));
            c.A1 = (uint)((int)c.SP + (int)0x10);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = (uint)((int)c.S1 + (int)c.V0);
            c.A0 = c.S0;
            c.RA = 0x801CC00C;
            func_801CA320(c, m);
            c.V0 = _m.ReadU16((c.S0 + 136));
            if (c.V0 == 0x0)
            {
                goto L_801CC990;
            }
            c.V0 = _m.ReadU16((c.S0 + 6));
            c.V1 = _m.ReadU16((c.SP + 40));
            c.V0 = c.V0 + c.V1;
            _m.WriteU16((c.S0 + 6), (ushort)c.V0);
            c.V0 = _m.ReadU8((c.S1 + 132));
            c.V0 = c.V0 ^ 0x1;
            _m.WriteU8((c.S1 + 132), (byte)c.V0);
            c.RA = 0x801CC044;
            func_801CA4FC(c, m);
            // After contact, func_801CA3F4 gets the checked slot and +20 inverted. A zero result
            // finishes the step through func_801CBA80 on the entity. Any other result calls
            // func_801CA4BC with 5.
            c.A1 = _m.ReadU16((c.S1 + 20));
            c.A0 = c.S0;
            c.A1 = c.A1 ^ 0x1;
            c.RA = 0x801CC054;
            func_801CA3F4(c, m);
            if (c.V0 == 0x0)
            {
                goto state_finish;
            }
            c.A0 = 0x5;
            c.RA = 0x801CC064;
            func_801CA4BC(c, m);
            goto L_801CC990;
        L_801CC06C:
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 0x27F0;
            c.A1 = _m.ReadU8((c.S1 + 132));
            c.A0 = 0x1;
            if (c.A1 == c.A0)
            {
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 0x27D8;
            }
            c.V1 = _m.ReadU16((c.S1 + 46));
            if (c.V1 == c.A0)
            {
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
                if (c.V0 != 0x0)
                {
                    if (c.V1 != 0x0)
                    {
                        goto state6_place_parts;
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3;
                        goto state6_leap_start;
                    }
                    c.V0 = 0x3;
                    if (c.V1 != c.V0)
                    {
                        goto state6_place_parts;
                    }
                    goto state6_leap;
                }
                // Substep 0 uses a different table pair, again chosen by +132. It advances to
                // substep 1 only when +176 and +180 are both zero after the helper calls.
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 0x2784;
                if (c.A1 == c.A0)
                {
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 0x2768;
                }
                c.A0 = c.S2;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 0x2844;
                c.A2 = 0x0;
                c.RA = 0x801CC0FC;
                func_801CA1F0(c, m);
                c.A0 = c.S2;
                c.RA = 0x801CC104;
                func_801CA0E4(c, m);
                c.A0 = c.S2;
                c.RA = 0x801CC10C;
                func_801CA5A0(c, m);
                c.V0 = _m.ReadU16((c.S1 + 176));
                if (c.V0 != 0x0)
                {
                    goto state6_place_parts;
                }
                c.V0 = _m.ReadU16((c.S1 + 180));
                goto state6_check_flag;
            }
            // Substep 1 runs the helpers and the fixed-address call. It advances to substep 2
            // under the same rule: both +180 and +176 must read zero.
            c.A0 = c.S2;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x29A4;
            c.A2 = 0x0;
            c.RA = 0x801CC13C;
            func_801CA1F0(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC144;
            func_801CA0E4(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC14C;
            func_801CA5A0(c, m);
            c.RA = 0x801CC154;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CBA58);
            c.V0 = _m.ReadU16((c.S1 + 180));
            if (c.V0 != 0x0)
            {
                goto state6_place_parts;
            }
            c.V0 = _m.ReadU16((c.S1 + 176));
        // Shared advance: a nonzero flag holds the substep; otherwise +46 is incremented. Both
        // waiting substeps then place the parts.
        state6_check_flag:
            if (c.V0 != 0x0)
            {
                goto state6_place_parts;
            }
            c.V0 = _m.ReadU16((c.S1 + 46));
            c.V0 = (uint)((int)c.V0 + (int)0x1);
            _m.WriteU16((c.S1 + 46), (ushort)c.V0);
            goto state6_place_parts;
        state6_leap_start:
            c.V0 = _m.ReadU16((c.S1 + 20));
            if (c.V0 != 0x0)
            {
                c.V0 = 0x20000;
            }
            else
            {
                c.V0 = 0x20000;
                c.V0 = 0xFFFD0000;
            }
            c.V0 = c.V0 | 0x8000;
            _m.WriteU32((c.S1 + 8), c.V0);
            c.V0 = 0xFFFF0000;
            _m.WriteU32((c.S1 + 12), c.V0);
            c.RA = 0x801CC1B0;
            func_801CA4FC(c, m);
            c.V0 = _m.ReadU16((c.S1 + 46));
            c.V0 = (uint)((int)c.V0 + (int)0x1);
            _m.WriteU16((c.S1 + 46), (ushort)c.V0);
        state6_leap:
            c.RA = 0x801CC1C8;
            func_801BAAF0(c, m);
            c.A0 = c.S2;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x29C4;
            c.V0 = _m.ReadU32((c.S1 + 12));
            c.A2 = 0x0;
            c.V0 = (uint)((int)c.V0 + (int)0x1600);
            _m.WriteU32((c.S1 + 12), c.V0);
            c.RA = 0x801CC1E8;
            func_801CA1F0(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC1F0;
            func_801CA0E4(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC1F8;
            // Here func_801CA6D0 takes the place of func_801CA5A0, which the other handlers call
            // after func_801CA0E4.
            func_801CA6D0(c, m);
            c.RA = 0x801CC200;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CBA58);
            // The contact check is the same as before, except that a hit also plays sound 0x648.
            // It then sets +46 back to 1, so the handler returns to its waiting substep, and
            // passes the checked slot to func_801CBA80.
            c.A1 = (uint)((int)c.SP + (int)0x10);
            c.V1 = (uint)(short)_m.ReadU16((c.S2 + 6));
            c.V0 = 0x9;
            _m.WriteU32((c.SP + 40), c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = (uint)((int)c.S1 + (int)c.V0);
            c.A0 = c.S0;
            c.RA = 0x801CC230;
            func_801CA320(c, m);
            c.V0 = _m.ReadU16((c.S0 + 136));
            if (c.V0 != 0x0)
            {
                c.A0 = 0x648;
                c.RA = 0x801CC248;
                RNO0_PlaySfxPositional(c, m);
                c.V0 = _m.ReadU16((c.S0 + 6));
                c.V1 = _m.ReadU16((c.SP + 40));
                c.V0 = c.V0 + c.V1;
                _m.WriteU16((c.S0 + 6), (ushort)c.V0);
                c.V0 = _m.ReadU8((c.S1 + 132));
                c.V0 = c.V0 ^ 0x1;
                _m.WriteU8((c.S1 + 132), (byte)c.V0);
                c.RA = 0x801CC270;
                func_801CA4FC(c, m);
                c.A0 = c.S0;
                c.V0 = 0x1;
                _m.WriteU16((c.S1 + 46), (ushort)c.V0);
                c.RA = 0x801CC280;
                func_801CBA80(c, m);
            }
        state6_place_parts:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            c.RA = 0x801CC290;
            RNO0_polarPlacePartsList(c, m);
            goto L_801CC990;
        L_801CC298:
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 0x2784;
            c.V0 = _m.ReadU8((c.S1 + 132));
            c.V1 = 0x1;
            if (c.V0 == c.V1)
            {
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 0x2768;
            }
            c.V0 = _m.ReadU16((c.S1 + 46));
            if (c.V0 == 0x0)
            {
                c.A0 = c.S2;
            }
            else
            {
                c.A0 = c.S2;
                if (c.V0 != c.V1)
                {
                    goto L_801CC990;
                }
                goto state11_sway;
            }
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x2A30;
            c.A2 = 0x0;
            c.RA = 0x801CC2E8;
            func_801CA1F0(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC2F0;
            func_801CA0E4(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC2F8;
            func_801CA5A0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            c.RA = 0x801CC308;
            RNO0_polarPlacePartsList(c, m);
            c.V0 = _m.ReadU16((c.S1 + 176));
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
            c.V0 = _m.ReadU16((c.S1 + 180));
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
            c.V0 = _m.ReadU16((c.S1 + 46));
            // Once both +176 and +180 are clear, the sway counter +128 is reset to 0 and +46
            // becomes 1.
            _m.WriteU16((c.S1 + 128), 0x0);
            goto substate_next_step;
        state11_sway:
            c.V0 = _m.ReadU16((c.S1 + 128));
            c.V0 = c.V0 + 0x80;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            _m.WriteU16((c.S1 + 128), (ushort)c.V0);
            c.RA = 0x801CC350;
            SoTN_main.rcos(c, m);
            // func_801C9D9C is run on slot pairs 9/10 (0x69C = 9*188, 0x758 = 10*188) and 12/13.
            // After each run, each slot's +156 takes its own +164, and the second slot's +168 byte
            // is set to 1. For example, 0x740 = 9*188+164 is copied to 0x738 = 9*188+156.
            c.A0 = (uint)((int)c.S1 + (int)0x69C);
            c.A1 = (uint)((int)c.S1 + (int)0x758);
            c.V1 = _m.ReadU32((c.S1 + 4));
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            _m.WriteU32((c.S1 + 4), c.V0);
            c.RA = 0x801CC36C;
            func_801C9D9C(c, m);
            c.A0 = (uint)((int)c.S1 + (int)0x8D0);
            c.A1 = (uint)((int)c.S1 + (int)0x98C);
            c.V0 = _m.ReadU16((c.S1 + 0x740));
            c.V1 = _m.ReadU16((c.S1 + 0x7FC));
            c.S0 = 0x1;
            _m.WriteU8((c.S1 + 0x800), (byte)c.S0);
            _m.WriteU16((c.S1 + 0x738), (ushort)c.V0);
            _m.WriteU16((c.S1 + 0x7F4), (ushort)c.V1);
            c.RA = 0x801CC390;
            func_801C9D9C(c, m);
            // 2420 and 2608 are +164 of slots 12 and 13, 2412 and 2600 are their +156 fields, and
            // 2612 is slot 13's +168.
            c.V0 = _m.ReadU16((c.S1 + 2420));
            c.V1 = _m.ReadU16((c.S1 + 2608));
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            _m.WriteU8((c.S1 + 2612), (byte)c.S0);
            _m.WriteU16((c.S1 + 2412), (ushort)c.V0);
            _m.WriteU16((c.S1 + 2600), (ushort)c.V1);
            c.RA = 0x801CC3B0;
            RNO0_polarPlacePartsList(c, m);
            // The step ends through func_801CBA80 when +128 is a multiple of 0x800. Starting from
            // 0, that takes 0x800/0x80 = 16 sway calls.
            c.V0 = _m.ReadU16((c.S1 + 128));
            c.V0 = c.V0 & 0x7FF;
            goto state_check_flag;
        L_801CC3BC:
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 0x2784;
            c.V1 = _m.ReadU8((c.S1 + 132));
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 0x2768;
            }
            c.V1 = _m.ReadU16((c.S1 + 46));
            c.V0 = (c.V1 < 0x8) ? 1u : 0u;
            if (c.V0 == 0x0)
            {
                c.V0 = c.V1 << 2;
                goto L_801CC990;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = c.At + c.V0;
            c.V0 = _m.ReadU32((c.At + 24388));
            target = c.V0;
            // Several of the values this table can map to lead to blocks that use S2 as the entity
            // and exit through a 32-byte frame.
            if (target <= 0x801CCA60)
            {
                if (target <= 0x801CC52C)
                {
                    if (target <= 0x801CC494)
                    {
                        if (target == 0x801CC408) goto L_801CC408; else if (target == 0x801CC494) goto L_801CC494;
                    }
                    else
                    {
                        if (target == 0x801CC514) goto L_801CC514; else if (target == 0x801CC52C) goto L_801CC52C;
                    }
                }
                else if (target <= 0x801CC5B0)
                {
                    if (target == 0x801CC59C) goto L_801CC59C; else if (target == 0x801CC5B0) goto L_801CC5B0;
                }
                else
                {
                    if (target == 0x801CC68C) goto L_801CC68C; else if (target == 0x801CC6B0) goto L_801CC6B0; else if (target == 0x801CCA60) goto L_801CCA60;
                }
            }
            else if (target <= 0x801CCBC8)
            {
                if (target <= 0x801CCAE4)
                {
                    if (target == 0x801CCA8C) goto L_801CCA8C; else if (target == 0x801CCAE4) goto L_801CCAE4;
                }
                else
                {
                    if (target == 0x801CCB0C) goto L_801CCB0C; else if (target == 0x801CCBC8) goto L_801CCBC8;
                }
            }
            else if (target <= 0x801CD100)
            {
                if (target == 0x801CCCD0) goto L_801CCCD0; else if (target == 0x801CD100) goto L_801CD100;
            }
            else
            {
                if (target == 0x801CD134) goto L_801CD134; else if (target == 0x801CD174) goto L_801CD174; else if (target == 0x801CD298) goto L_801CD298;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        L_801CC408:
            c.A0 = c.S2;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x2B0C;
            c.A2 = 0x0;
            c.RA = 0x801CC41C;
            func_801CA1F0(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC424;
            func_801CA0E4(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC42C;
            func_801CA5A0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            c.RA = 0x801CC43C;
            RNO0_polarPlacePartsList(c, m);
            c.V0 = _m.ReadU16((c.S1 + 176));
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
            c.V0 = _m.ReadU16((c.S1 + 180));
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
            c.A0 = 0x740;
            c.RA = 0x801CC464;
            RNO0_PlaySfxPositional(c, m);
            c.V1 = _m.ReadU8((c.S1 + 140));
            c.V0 = 0x10;
            _m.WriteU16((c.S1 + 128), (ushort)c.V0);
            _m.WriteU16((c.S1 + 2986), 0x0);
            if (c.V1 == 0x0)
            {
                _m.WriteU16((c.S1 + 128), (ushort)c.V0);
            }
            else
            {
                _m.WriteU16((c.S1 + 128), (ushort)c.V0);
                c.V0 = 0x1;
                _m.WriteU16((c.S1 + 46), (ushort)c.V0);
                goto L_801CC990;
            }
            c.V0 = 0x2;
            _m.WriteU16((c.S1 + 46), (ushort)c.V0);
            goto L_801CC990;
        L_801CC494:
            c.V0 = (uint)(short)_m.ReadU16((c.S1 + 2976));
            c.V0 = ((int)c.V0 < -0x7FF) ? 1u : 0u;
            if (c.V0 != 0x0)
            {
                c.S0 = (uint)((int)c.S1 + (int)0xB04);
            }
            else
            {
                c.S0 = (uint)((int)c.S1 + (int)0xB04);
                c.V0 = _m.ReadU16((c.S1 + 2986));
                c.V0 = c.V0 - 0x10;
                goto state15_store_speed;
            }
            c.V0 = _m.ReadU16((c.S1 + 2986));
            c.V0 = c.V0 + 0x10;
        state15_store_speed:
            _m.WriteU16((c.S1 + 2986), (ushort)c.V0);
            // +166 is then capped at -0x20: any value of -0x1F or above is replaced. For example,
            // 0 minus 0x10 gives -0x10, which becomes -0x20.
            c.V0 = (uint)(short)_m.ReadU16((c.S0 + 166));
            c.V0 = ((int)c.V0 < -0x1F) ? 1u : 0u;
            if (c.V0 != 0x0)
            {
                c.V0 = 0xFFFFFFE0;
            }
            else
            {
                c.V0 = 0xFFFFFFE0;
                _m.WriteU16((c.S0 + 166), (ushort)c.V0);
            }
            // +156 moves by +166 each call. Once it drops below -0x1100, it is reset to 0xFF00
            // (-0x100) and the substep advances. Otherwise the tail runs.
            c.V0 = _m.ReadU16((c.S0 + 156));
            c.V1 = _m.ReadU16((c.S0 + 166));
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            c.V0 = c.V0 + c.V1;
            _m.WriteU16((c.S0 + 156), (ushort)c.V0);
            c.RA = 0x801CC4F8;
            RNO0_polarPlacePartsList(c, m);
            c.V0 = (uint)(short)_m.ReadU16((c.S0 + 156));
            c.V0 = ((int)c.V0 < -0x1100) ? 1u : 0u;
            if (c.V0 == 0x0)
            {
                c.V0 = 0xFFFFFF00;
                goto L_801CC990;
            }
            c.V0 = 0xFFFFFF00;
            _m.WriteU16((c.S0 + 156), (ushort)c.V0);
            goto substate_load_step;
        L_801CC514:
            c.V0 = _m.ReadU16((c.S1 + 128));
            c.V0 = c.V0 - 0x1;
            _m.WriteU16((c.S1 + 128), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            goto substate_check_flag;
        L_801CC52C:
            c.A0 = c.S2;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x2B24;
            c.A2 = 0x0;
            c.RA = 0x801CC540;
            func_801CA1F0(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC548;
            func_801CA0E4(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC550;
            func_801CA5A0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            c.RA = 0x801CC560;
            RNO0_polarPlacePartsList(c, m);
            c.V0 = _m.ReadU16((c.S1 + 176));
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
            c.V0 = _m.ReadU16((c.S1 + 180));
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
            c.V0 = _m.ReadU16((c.S1 + 20));
            if (c.V0 != 0x0)
            {
                c.V0 = 0x40000;
            }
            else
            {
                c.V0 = 0x40000;
                c.V0 = 0xFFFC0000;
            }
            _m.WriteU32((c.S1 + 8), c.V0);
            goto substate_load_step;
        L_801CC59C:
            c.V0 = _m.ReadU16((c.S1 + 46));
            c.V1 = _m.ReadU8((c.S1 + 140));
            c.V0 = c.V0 + 0x1;
            _m.WriteU8((c.S1 + 2960), (byte)c.V1);
            _m.WriteU16((c.S1 + 46), (ushort)c.V0);
        L_801CC5B0:
            c.V0 = _m.ReadU8((c.S1 + 140));
            if (c.V0 != 0x0)
            {
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 0x27BC;
                c.V1 = _m.ReadU8((c.S1 + 132));
                c.V0 = 0x1;
                if (c.V1 == c.V0)
                {
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 0x27A0;
                }
                c.V0 = 0x1;
                _m.WriteU8((c.S1 + 2988), (byte)c.V0);
            }
            // The slot named by the signed halfword at table+2 has +8 added to its first word.
            c.V1 = (uint)(short)_m.ReadU16((c.S2 + 2));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S1 + c.V0;
            c.V0 = _m.ReadU32(c.S0);
            // +8 then loses one eighth of itself, rounded toward zero by the +7 bias on negative
            // values. For example, 0x40000 becomes 0x38000 and -0x40000 becomes -0x38000.
            c.V1 = _m.ReadU32((c.S1 + 8));
            c.V0 = c.V0 + c.V1;
            _m.WriteU32(c.S0, c.V0);
            c.V1 = _m.ReadU32((c.S1 + 8));
            if ((int)c.V1 >= 0)
            {
                c.V0 = c.V1;
            }
            else
            {
                c.V0 = c.V1;
                c.V0 = c.V1 + 0x7;
            }
            c.A0 = c.S2;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x2B4C;
            c.A2 = 0x0;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V1 - c.V0;
            _m.WriteU32((c.S1 + 8), c.V0);
            c.RA = 0x801CC650;
            func_801CA1F0(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC658;
            func_801CA0E4(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC660;
            func_801CA5A0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            c.RA = 0x801CC670;
            RNO0_polarPlacePartsList(c, m);
            c.V0 = _m.ReadU16((c.S1 + 176));
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
            c.V0 = _m.ReadU16((c.S1 + 180));
            goto substate_check_flag;
        L_801CC68C:
            c.V0 = _m.ReadU8((c.S1 + 2960));
        substate_check_flag:
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
        substate_load_step:
            c.V0 = _m.ReadU16((c.S1 + 46));
        substate_next_step:
            c.V0 = c.V0 + 0x1;
            _m.WriteU16((c.S1 + 46), (ushort)c.V0);
            goto L_801CC990;
        L_801CC6B0:
            c.V0 = _m.ReadU8((c.S1 + 140));
            if (c.V0 == 0x0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 0x27BC;
                c.V1 = _m.ReadU8((c.S1 + 132));
                if (c.V1 == c.V0)
                {
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 0x27A0;
                }
            }
            c.A0 = c.S2;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x2844;
            c.A2 = 0x0;
            c.RA = 0x801CC6F4;
            func_801CA1F0(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC6FC;
            func_801CA0E4(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC704;
            func_801CA5A0(c, m);
            // Slot 15's +156 moves by its +166, then +166 loses one sixteenth of itself, rounded
            // toward zero. For example, 0x100 becomes 0xF0 and -0x100 becomes -0xF0.
            c.V0 = _m.ReadU16((c.S1 + 2976));
            c.V1 = _m.ReadU16((c.S1 + 2986));
            c.A1 = (uint)(short)_m.ReadU16((c.S1 + 2986));
            c.V0 = c.V0 + c.V1;
            c.V1 = c.A1;
            if ((int)c.A1 >= 0)
            {
                _m.WriteU16((c.S1 + 2976), (ushort)c.V0);
            }
            else
            {
                _m.WriteU16((c.S1 + 2976), (ushort)c.V0);
                c.A1 = c.A1 + 0xF;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            c.V0 = (uint)((int)c.A1 >> 4);
            c.V0 = c.V1 - c.V0;
            _m.WriteU16((c.S1 + 2986), (ushort)c.V0);
            c.RA = 0x801CC73C;
            RNO0_polarPlacePartsList(c, m);
            c.V0 = _m.ReadU16((c.S1 + 176));
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
            c.V0 = _m.ReadU16((c.S1 + 180));
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
            // Once +176 and +180 are clear, func_801BB37C is called with 5.
            c.A0 = 0x5;
            c.RA = 0x801CC764;
            func_801BB37C(c, m);
            goto L_801CC990;
        L_801CC76C:
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 0x27F0;
            c.V1 = _m.ReadU8((c.S1 + 132));
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 0x27D8;
            }
            c.A0 = c.S2;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x2A04;
            c.A2 = 0x0;
            c.RA = 0x801CC7A0;
            func_801CA1F0(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC7A8;
            func_801CA0E4(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC7B0;
            func_801CA5A0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            c.RA = 0x801CC7C0;
            RNO0_polarPlacePartsList(c, m);
            c.V0 = _m.ReadU16((c.S1 + 180));
            if (c.V0 != 0x0)
            {
                c.A0 = c.S1;
                goto L_801CC990;
            }
            c.A0 = c.S1;
            c.V0 = _m.ReadU16((c.S1 + 20));
            c.V0 = c.V0 ^ 0x1;
            _m.WriteU16((c.S1 + 20), (ushort)c.V0);
            c.RA = 0x801CC7E4;
            func_801CBA80(c, m);
            goto L_801CC990;
        L_801CC7EC:
            c.V0 = _m.ReadU16((c.S1 + 46));
            if (c.V0 == 0x0)
            {
                c.A0 = 0x741;
                c.RA = 0x801CC804;
                RNO0_PlaySfxPositional(c, m);
                c.V0 = _m.ReadU16((c.S1 + 46));
                c.V0 = c.V0 + 0x1;
                _m.WriteU16((c.S1 + 46), (ushort)c.V0);
            }
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 0x2784;
            c.V1 = _m.ReadU8((c.S1 + 132));
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.S2 = 0x80180000;
                c.S2 = c.S2 + 0x2768;
            }
            c.A0 = c.S2;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x2B78;
            c.A2 = 0x0;
            c.RA = 0x801CC848;
            func_801CA1F0(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC850;
            func_801CA0E4(c, m);
            c.A0 = c.S2;
            c.RA = 0x801CC858;
            func_801CA5A0(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2748;
            c.RA = 0x801CC868;
            RNO0_polarPlacePartsList(c, m);
            c.V0 = _m.ReadU16((c.S1 + 176));
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
            c.V0 = _m.ReadU16((c.S1 + 180));
        // Shared by several handlers: a nonzero flag leaves the step as it is; zero finishes it.
        state_check_flag:
            if (c.V0 != 0x0)
            {
                goto L_801CC990;
            }
        state_finish:
            c.A0 = c.S1;
            c.RA = 0x801CC890;
            func_801CBA80(c, m);
            goto L_801CC990;
        L_801CC898:
            c.V1 = _m.ReadU16((c.S1 + 46));
            if (c.V1 == 0x0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0)
                {
                    goto L_801CC990;
                }
                goto state30_fall;
            }
            // For each nonzero signed index in the halfword list at 0x80182748, that part gets
            // step 0x18 (24) and has +46 and +60 cleared. This is the same list that
            // RNO0_polarPlacePartsList and the tail use.
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 0x2748;
            c.V0 = (uint)(short)_m.ReadU16(c.S2);
            c.V1 = _m.ReadU16(c.S2);
            if (c.V0 == 0x0)
            {
                c.A0 = 0x18;
            }
            else
            {
                c.A0 = 0x18;
                c.V0 = c.V1 << 16;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 4;
                    c.V1 = c.V1 - c.V0;
                    c.V1 = c.V1 << 2;
                    c.S0 = c.S1 + c.V1;
                    c.S2 = c.S2 + 0x2;
                    _m.WriteU16((c.S0 + 44), (ushort)c.A0);
                    _m.WriteU16((c.S0 + 46), 0x0);
                    _m.WriteU16((c.S0 + 60), 0x0);
                    c.V0 = (uint)(short)_m.ReadU16(c.S2);
                    c.V1 = _m.ReadU16(c.S2);
                    if (c.V0 == 0x0)
                    {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                } while(true);
                c.V0 = c.V1 << 16;
            }
            c.A0 = _m.ReadU16((c.S1 + 46));
            // +12 is set to -0x20000, +60 is cleared, and the top bit of the word at +52 is set
            // before +46 becomes 1.
            c.V0 = 0xFFFE0000;
            _m.WriteU32((c.S1 + 12), c.V0);
            c.V0 = _m.ReadU32((c.S1 + 52));
            c.V1 = 0x80000000;
            _m.WriteU16((c.S1 + 60), 0x0);
            c.A0 = c.A0 + 0x1;
            c.V0 = c.V0 | c.V1;
            _m.WriteU32((c.S1 + 52), c.V0);
            _m.WriteU16((c.S1 + 46), (ushort)c.A0);
        state30_fall:
            c.RA = 0x801CC940;
            func_801BAAF0(c, m);
            c.V0 = _m.ReadU32((c.S1 + 12));
            // A sound plays only when the low three bits of the word at 0x8003C998 are zero.
            // Random_rno0 then chooses between 0x65B (bit 0 set) and 0x657.
            c.V1 = 0x80040000;
            c.V1 = _m.ReadU32((c.V1 - 13928));
            c.V0 = c.V0 + 0x3000;
            c.V1 = c.V1 & 0x7;
            if (c.V1 != 0x0)
            {
                _m.WriteU32((c.S1 + 12), c.V0);
                goto restore_frame;
            }
            _m.WriteU32((c.S1 + 12), c.V0);
            c.RA = 0x801CC964;
            Random_rno0(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.V0 != 0x0)
            {
                c.A0 = 0x65B;
                c.RA = 0x801CC978;
                RNO0_PlaySfxPositional(c, m);
                goto restore_frame;
            }
            c.A0 = 0x657;
            c.RA = 0x801CC988;
            RNO0_PlaySfxPositional(c, m);
            goto restore_frame;
        L_801CC990:
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 0x2748;
            goto sync_parts_check;
        sync_parts_loop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = (uint)((int)c.S1 + (int)c.V0);
            // Each listed part takes the entity's +20 and has its +168 byte cleared. An empty list
            // skips this loop.
            c.V0 = _m.ReadU16((c.S1 + 20));
            c.S2 = (uint)((int)c.S2 + (int)0x2);
            _m.WriteU8((c.S0 + 168), (byte)0x0);
            _m.WriteU16((c.S0 + 20), (ushort)c.V0);
        sync_parts_check:
            c.V0 = (uint)(short)_m.ReadU16(c.S2);
            c.V1 = _m.ReadU16(c.S2);
            if (c.V0 != 0x0)
            {
                goto sync_parts_loop;
            }
            // +176 and +180 are published as words to 0x8006C388 and 0x8006C390.
            c.V0 = _m.ReadU16((c.S1 + 176));
            c.At = 0x80070000;
            _m.WriteU32((c.At - 15480), c.V0);
            c.V0 = _m.ReadU16((c.S1 + 180));
            c.At = 0x80070000;
            _m.WriteU32((c.At - 15472), c.V0);
        restore_frame:
            c.RA = _m.ReadU32((c.SP + 132));
            c.S4 = _m.ReadU32((c.SP + 128));
            c.S3 = _m.ReadU32((c.SP + 124));
            c.S2 = _m.ReadU32((c.SP + 120));
            c.S1 = _m.ReadU32((c.SP + 116));
            c.S0 = _m.ReadU32((c.SP + 112));
            c.SP = c.SP + 136;
            return;
        L_801CCA60:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB94;
            c.RA = 0x801CCA70;
            RNO0_InitializeEntity(c, m);
            c.V0 = _m.ReadU8((c.S2 + 25));
            c.V1 = 0x8;
            _m.WriteU8((c.S2 + 70), (byte)c.V1);
            _m.WriteU8((c.S2 + 71), (byte)c.V1);
            c.V0 = c.V0 | 0x4;
            _m.WriteU8((c.S2 + 25), (byte)c.V0);
            goto L_801CCCD0;
        L_801CCA8C:
            c.V0 = _m.ReadU16((c.S2 + 156));
            // The angle at +156 is copied into +30. rsin of it shifted right by 8 goes to +16, and
            // the negated rcos, scaled by 16 and shifted right by 12, goes to +18. For example,
            // 4096 from either function gives +16 = 16 and +18 = -16.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            _m.WriteU16((c.S2 + 30), (ushort)c.V0);
            c.RA = 0x801CCAA8;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 >> 8;
            _m.WriteU16((c.S2 + 16), (ushort)c.V0);
            c.RA = 0x801CCAB8;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = (0u - c.V0);
            c.V1 = _m.ReadU8((c.S2 + 140));
            c.V0 = (uint)((int)c.V0 >> 12);
            if (c.V1 == 0x0)
            {
                _m.WriteU16((c.S2 + 18), (ushort)c.V0);
                goto L_801CCCD0;
            }
            // A nonzero byte at +140 also advances S2's step at +44.
            _m.WriteU16((c.S2 + 18), (ushort)c.V0);
            c.V0 = _m.ReadU16((c.S2 + 44));
            c.V0 = c.V0 + 0x1;
            _m.WriteU16((c.S2 + 44), (ushort)c.V0);
            goto L_801CCCD0;
        L_801CCAE4:
            c.V0 = _m.ReadU16((c.S2 + 20));
            if (c.V0 != 0x0)
            {
                c.V0 = 0x80000;
            }
            else
            {
                c.V0 = 0x80000;
                c.V0 = 0xFFF80000;
            }
            _m.WriteU32((c.S2 + 8), c.V0);
            c.V0 = _m.ReadU16((c.S2 + 44));
            c.V0 = c.V0 + 0x1;
            _m.WriteU16((c.S2 + 44), (ushort)c.V0);
        L_801CCB0C:
            c.RA = 0x801CCB14;
            func_801BAAF0(c, m);
            // Each swing call moves +30 back by 0x100, copies it into +156, sets +166 to 0xFF40
            // (-0xC0), and recomputes +16/+18 as above.
            c.V1 = _m.ReadU16((c.S2 + 30));
            c.V1 = c.V1 - 0x100;
            _m.WriteU16((c.S2 + 30), (ushort)c.V1);
            c.S0 = (uint)((int)(short)_m.ReadU16((c.S2 + 30)));
            c.V0 = 0xFFFFFF40;
            _m.WriteU16((c.S2 + 166), (ushort)c.V0);
            _m.WriteU16((c.S2 + 156), (ushort)c.V1);
            c.A0 = c.S0;
            c.RA = 0x801CCB3C;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 >> 8;
            _m.WriteU16((c.S2 + 16), (ushort)c.V0);
            c.RA = 0x801CCB4C;
            SoTN_main.rcos(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = (0u - c.V0);
            c.V1 = _m.ReadU16((c.S2 + 20));
            c.V0 = (uint)((int)c.V0 >> 12);
            // +8 moves by 0x4000 toward the other side: it drops when +20 is nonzero and rises
            // when +20 is zero.
            if (c.V1 == 0x0)
            {
                _m.WriteU16((c.S2 + 18), (ushort)c.V0);
            }
            else
            {
                _m.WriteU16((c.S2 + 18), (ushort)c.V0);
                c.V0 = _m.ReadU32((c.S2 + 8));
                c.V0 = c.V0 - 0x4000;
                goto store_velocity_x;
            }
            c.V0 = _m.ReadU32((c.S2 + 8));
            c.V0 = c.V0 + 0x4000;
        store_velocity_x:
            _m.WriteU32((c.S2 + 8), c.V0);
            // Sound 0x625 plays whenever the low four bits of the word at 0x8003C998 are zero.
            c.V0 = 0x80040000;
            c.V0 = _m.ReadU32((c.V0 - 13928));
            c.V0 = c.V0 & 0xF;
            if (c.V0 == 0x0)
            {
                c.A0 = 0x625;
                c.RA = 0x801CCBA0;
                RNO0_PlaySfxPositional(c, m);
            }
            // The swing ends when |+8| equals 0x80000 again, which then clears +140 and sets +44
            // to 1. Going from 0x80000 to -0x80000 in steps of 0x4000 takes 64 calls.
            c.V0 = _m.ReadU32((c.S2 + 8));
            c.V1 = 0x80000;
            if ((int)c.V0 < 0)
            {
                c.V0 = (0u - c.V0);
            }
            if (c.V0 != c.V1)
            {
                c.V0 = 0x1;
                goto L_801CCCD0;
            }
            c.V0 = 0x1;
            _m.WriteU8((c.S2 + 140), (byte)0x0);
            _m.WriteU16((c.S2 + 44), (ushort)c.V0);
            goto L_801CCCD0;
        L_801CCBC8:
            c.V1 = _m.ReadU16((c.S2 + 46));
            if (c.V1 == 0x0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0)
                {
                    goto L_801CCCD0;
                }
                goto debris_fly;
            }
            c.RA = 0x801CCBF0;
            // S1 and S0 serve as working registers here. The speed is (random & 0x1F) + 0x10,
            // which gives 16–47.
            Random_rno0(c, m);
            c.S1 = (uint)((int)c.V0 & 0x1F);
            c.S1 = (uint)((int)c.S1 + (int)0x10);
            c.RA = 0x801CCBFC;
            Random_rno0(c, m);
            // The angle is random*6 + 0x900, cut to signed 16 bits. For example, a draw of 10
            // gives 0x93C.
            c.S0 = c.V0 << 1;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 1;
            c.S0 = c.S0 + 0x900;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801CCC1C;
            SoTN_main.rcos(c, m);
            {long m1 = (long)(int)c.S1 * (int)c.V0; c.LO = (uint)m1; c.HI = (uint)(m1 >> 32);}
            c.A0 = c.S0;
            // +8 is speed*rcos halved, rounded toward zero, so 16 * -100 gives -800. +12 takes the
            // low 32 bits of speed*rsin.
            c.V0 = c.LO;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 >> 1);
            _m.WriteU32((c.S2 + 8), c.V0);
            c.RA = 0x801CCC3C;
            SoTN_main.rsin(c, m);
            {long m1 = (long)(int)c.S1 * (int)c.V0; c.LO = (uint)m1; c.HI = (uint)(m1 >> 32);}
            c.V0 = c.LO;
            _m.WriteU32((c.S2 + 12), c.V0);
            c.RA = 0x801CCC4C;
            Random_rno0(c, m);
            // The lifetime at +128 is (random & 0x1F) + 0x20, which gives 32–63 calls. +60 is
            // cleared, the top bit of the word at +52 is set, and +46 advances.
            c.V0 = c.V0 & 0x1F;
            c.A0 = _m.ReadU16((c.S2 + 46));
            c.V0 = c.V0 + 0x20;
            _m.WriteU16((c.S2 + 128), (ushort)c.V0);
            c.V0 = _m.ReadU32((c.S2 + 52));
            c.V1 = 0x80000000;
            _m.WriteU16((c.S2 + 60), 0x0);
            c.A0 = (uint)((int)c.A0 + (int)0x1);
            c.V0 = c.V0 | c.V1;
            _m.WriteU32((c.S2 + 52), c.V0);
            _m.WriteU16((c.S2 + 46), (ushort)c.A0);
            goto L_801CCCD0;
        debris_fly:
            c.RA = 0x801CCC84;
            // Each call runs func_801BAAF0, adds 0x2000 to +12, turns +30 by +166, and counts the
            // lifetime down.
            func_801BAAF0(c, m);
            c.V0 = _m.ReadU32((c.S2 + 12));
            c.V1 = _m.ReadU16((c.S2 + 30));
            c.A0 = _m.ReadU16((c.S2 + 166));
            c.V0 = (uint)((int)c.V0 + (int)0x2000);
            _m.WriteU32((c.S2 + 12), c.V0);
            c.V0 = _m.ReadU16((c.S2 + 128));
            c.V1 = (uint)((int)c.V1 + (int)c.A0);
            _m.WriteU16((c.S2 + 30), (ushort)c.V1);
            c.V0 = c.V0 - 0x1;
            _m.WriteU16((c.S2 + 128), (ushort)c.V0);
            c.V0 = c.V0 << 16;
            // When the lifetime's low 16 bits reach zero, +44, +48 and byte +25 are cleared and
            // +40 is set to 0x801BC9D0.
            if (c.V0 == 0x0)
            {
                c.V0 = 0x801C0000;
                c.V0 = c.V0 - 13872;
                _m.WriteU16((c.S2 + 44), 0x0);
                _m.WriteU32((c.S2 + 40), c.V0);
                _m.WriteU16((c.S2 + 48), 0x0);
                _m.WriteU8((c.S2 + 25), (byte)0x0);
            }
        L_801CCCD0:
            c.RA = _m.ReadU32((c.SP + 28));
            c.S2 = _m.ReadU32((c.SP + 24));
            c.S1 = _m.ReadU32((c.SP + 20));
            c.S0 = _m.ReadU32((c.SP + 16));
            c.SP = c.SP + 32;
            return;
        L_801CD100:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xBA0;
            c.RA = 0x801CD110;
            RNO0_InitializeEntity(c, m);
            c.A0 = _m.ReadU16((c.S2 + 48));
            c.V1 = _m.ReadU16((c.S2 + 36));
            c.V0 = 0x6;
            _m.WriteU16((c.S2 + 86), 0x0);
            _m.WriteU8((c.S2 + 70), (byte)c.V0);
            _m.WriteU8((c.S2 + 71), (byte)c.V0);
            c.V1 = (uint)((int)c.V1 + (int)0x8);
            _m.WriteU16((c.S2 + 20), (ushort)c.A0);
            _m.WriteU16((c.S2 + 36), (ushort)c.V1);
        L_801CD134:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2B90;
            c.RA = 0x801CD144;
            RNO0_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0x0)
            {
                func_801CDE24(c, m);
                return;
            }
            c.RA = 0x801CD158;
            RNO0_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 0x1;
            c.V1 = _m.ReadU16((c.S2 + 44));
            c.V0 = c.V0 ^ 0x1;
            _m.WriteU16((c.S2 + 20), (ushort)c.V0);
            c.V1 = (uint)((int)c.V1 + (int)0x1);
            _m.WriteU16((c.S2 + 44), (ushort)c.V1);
            func_801CDE24(c, m);
            return;
        L_801CD174:
            c.S4 = 0x80180000;
            c.S4 = c.S4 + 0x2BA0;
            c.V0 = (uint)(short)_m.ReadU16(c.S4);
            c.V1 = _m.ReadU16(c.S4);
            if (c.V0 == 0x0)
            {
                c.S3 = c.S2;
            }
            else
            {
                c.S3 = c.S2;
                c.S1 = (uint)((int)c.S4 + (int)0x8);
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.S0 = (uint)((int)c.S2 + (int)c.V0);
                    c.A0 = 0x33;
                    c.A1 = c.S0;
                    c.RA = 0x801CD1BC;
                    RNO0_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = _m.ReadU16((c.S1 - 4));
                    _m.WriteU16((c.S0 + 158), (ushort)c.V0);
                    c.V1 = (uint)(short)_m.ReadU16((c.S1 - 6));
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.S2 + c.V0;
                    _m.WriteU32((c.S0 + 160), c.V0);
                    c.V0 = _m.ReadU16((c.S1 - 2));
                    c.V0 = c.V0 + 0x200;
                    _m.WriteU16((c.S0 + 48), (ushort)c.V0);
                    c.V0 = _m.ReadU16((c.S2 + 36));
                    c.V1 = _m.ReadU16((c.S1 + 0));
                    c.S4 = (uint)((int)c.S4 + (int)0xA);
                    _m.WriteU32((c.S0 + 96), c.S3);
                    c.S3 = c.S0;
                    _m.WriteU32((c.S3 + 92), c.S2);
                    c.V0 = c.V0 + c.V1;
                    _m.WriteU16((c.S3 + 36), (ushort)c.V0);
                    c.V0 = (uint)(short)_m.ReadU16(c.S4);
                    c.V1 = _m.ReadU16(c.S4);
                    if (c.V0 == 0x0)
                    {
                        break;
                    }
                    c.S1 = (uint)((int)c.S1 + (int)0xA);
                } while(true);
                c.S1 = (uint)((int)c.S1 + (int)0xA);
            }
            // Kind 0x38 is created in slots 15 (0xB04) and 16 (0xBC0). Each slot's fields are
            // written only after the create call for that slot.
            c.A0 = 0x38;
            c.A1 = (uint)((int)c.S2 + (int)0xB04);
            _m.WriteU32((c.S2 + 96), c.S3);
            _m.WriteU32((c.S2 + 92), 0x0);
            c.RA = 0x801CD240;
            RNO0_CreateEntityFromCurrentEntity(c, m);
            c.A0 = 0x38;
            c.A1 = (uint)((int)c.S2 + (int)0xBC0);
            c.S1 = 0xC;
            // Slot 15 links to slot 5 (2980) and gets +158 = 12 and +48 = 0x13. Its +36 is the
            // parent's +36 plus 3.
            c.V0 = (uint)((int)c.S2 + (int)0x3AC);
            _m.WriteU32((c.S2 + 2980), c.V0);
            c.V0 = _m.ReadU16((c.S2 + 36));
            c.S0 = 0x13;
            _m.WriteU16((c.S2 + 2978), (ushort)c.S1);
            _m.WriteU16((c.S2 + 2868), (ushort)c.S0);
            c.V0 = (uint)((int)c.V0 + (int)0x3);
            _m.WriteU16((c.S2 + 2856), (ushort)c.V0);
            c.RA = 0x801CD270;
            RNO0_CreateEntityFromCurrentEntity(c, m);
            // Slot 16 links to slot 8 (0x5E0 = 8*188 into 3168 = 16*188+160) and gets the same 12
            // and 0x13. Its +36 is the parent's +36 minus 4. The step then advances.
            c.V1 = _m.ReadU16((c.S2 + 44));
            c.V0 = (uint)((int)c.S2 + (int)0x5E0);
            _m.WriteU32((c.S2 + 3168), c.V0);
            c.V0 = _m.ReadU16((c.S2 + 36));
            _m.WriteU16((c.S2 + 3166), (ushort)c.S1);
            _m.WriteU16((c.S2 + 3056), (ushort)c.S0);
            c.V1 = (uint)((int)c.V1 + (int)0x1);
            c.V0 = (uint)((int)c.V0 + (int)-4);
            _m.WriteU16((c.S2 + 3044), (ushort)c.V0);
            _m.WriteU16((c.S2 + 44), (ushort)c.V1);
        L_801CD298:
            c.RA = 0x801CD2A0;
            func_801CA4FC(c, m);
            c.A0 = 0x5;
            c.RA = 0x801CD2A8;
            func_801CA4BC(c, m);
            c.S1 = 0x80180000;
            c.S1 = c.S1 + 0x2CF4;
            c.V1 = _m.ReadU8((c.S2 + 132));
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 0x2CDC;
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 0x2DAC;
            c.A2 = 0x0;
            c.RA = 0x801CD2DC;
            func_801CA1F0(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CD2E4;
            func_801CA0E4(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CD2EC;
            // A0 still holds the chosen table when the fixed-address call runs. func_801CCE2C
            // follows, then the parts from 0x80182C40 are placed.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801CCC8C);
            c.RA = 0x801CD2F4;
            func_801CCE2C(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x2C40;
            c.RA = 0x801CD304;
            RNO0_polarPlacePartsList(c, m);
            // A +176 value below 2, or a checked slot with zero at +136, ends the call through
            // func_801CDE24.
            c.V0 = _m.ReadU16((c.S2 + 176));
            c.V0 = (uint)(c.V0 < 0x2? 1 : 0);
            if (c.V0 != 0x0)
            {
                c.V0 = 0x9;
                func_801CDE24(c, m);
                return;
            }
            c.V0 = 0x9;
            _m.WriteU32((c.SP + 40), c.V0);
            c.V1 = (uint)(short)_m.ReadU16((c.S1 + 6));
            c.A1 = (uint)((int)c.SP + (int)0x10);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = (uint)((int)c.S2 + (int)c.V0);
            c.A0 = c.S0;
            c.RA = 0x801CD344;
            func_801CA320(c, m);
            c.V0 = _m.ReadU16((c.S0 + 136));
            if (c.V0 == 0x0)
            {
                func_801CDE24(c, m);
                return;
            }
            c.V0 = _m.ReadU16((c.S0 + 6));
            c.V1 = _m.ReadU16((c.SP + 40));
            c.V0 = c.V0 + c.V1;
            _m.WriteU16((c.S0 + 6), (ushort)c.V0);
            c.V0 = _m.ReadU8((c.S2 + 132));
            c.V0 = c.V0 ^ 0x1;
            _m.WriteU8((c.S2 + 132), (byte)c.V0);
            c.RA = 0x801CD37C;
            func_801CA4FC(c, m);
            // Unlike the S1 handler, this passes +20 without inverting it. The result is stored in
            // the entity's +136 before func_801CCE64 is called.
            c.A1 = _m.ReadU16((c.S2 + 20));
            c.A0 = c.S0;
            c.RA = 0x801CD388;
            func_801CA3F4(c, m);
            c.A0 = c.S0;
            _m.WriteU16((c.S2 + 136), (ushort)c.V0);
            c.RA = 0x801CD394;
            // A zero result from func_801CCE64 continues in func_801CDE24, and any other result
            // continues in func_801CDB70.
            func_801CCE64(c, m);
            if (c.V0 == 0x0)
            {
                func_801CDE24(c, m);
                return;
            }
            func_801CDB70(c, m);
        }
    }
}
