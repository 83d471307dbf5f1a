/*
 * Object routines written against a register-level CPU context: arguments arrive in A0 and A1, a
 * result goes back in V0, and a routine that calls out saves RA and any S registers it uses in a
 * frame cut from SP in memory, then restores them before it returns. Objects are raw memory
 * records addressed by byte offset, and the halfword at +44 is the step number that drives the two
 * state machines. Each call runs the handler for the current step, and the call leaves either
 * through a shared corner-update tail or through a call to the fixed routine at 2149047376. The
 * word at 2149056512 − 9272 is shared state that selects between two variants: a buffer slot, a
 * pair of offsets, or a pair of constants. The pointer at 2147942400 − 15432 names the object that
 * SetWeaponAnimation, DecelerateX, DecelerateY and SetSpeedX modify. Outside code is reached
 * through Dispatcher.Call with a target address, after RA is set to the continuation address.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static class SoTN_w1_058
    {
        /// <summary>
        /// Clears an object record of 47 words (188 bytes) starting at A0. If bit 23 (mask 8388608)
        /// of the word at +52 is set, it first calls the function whose address is stored at
        /// 2147745792 − 14412, with the word at +100 in A0. That callback therefore sees the record
        /// before it is wiped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w1_058(CpuContext c, IMemory m)
        {
            // Every routine here that touches memory casts the IMemory to PSMemory for its typed
            // reads and writes. The cast throws if m is any other implementation.
            PSMemory pm = (PSMemory)m;
            // Opens a 24-byte frame with S0 at SP+16 and RA at SP+20. Both are reloaded at the
            // end, so the caller's S0 and return address survive the callback.
            c.SP = c.SP - 24u;
            pm.WriteU32(c.SP + 16u, c.S0);
            // S0 keeps the record address because A0 is reused, first as the callback argument and
            // then as the moving write pointer.
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 20u, c.RA);
            c.V0 = pm.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14412u);
                c.A0 = pm.ReadU32(c.S0 + 100u);
                c.RA = 2149047432u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.A0 = c.S0;
            c.A1 = 47u;
            c.V1 = 0u;
            // Stores zero at A0 and advances four bytes while the count in V1 stays below 47. The
            // signed compare exits right after the 47th store, so offsets 0 through 184 are
            // cleared and nothing from +188 on is written.
            while (true)
            {
                // Interrupts.Poll is called once per iteration, 47 times in all, each time before
                // the store.
                Interrupts.Poll(c, m);
                pm.WriteU32(c.A0, 0u);
                c.V1 = c.V1 + 1u;
                c.V0 = ((int)(c.V1) < (int)(c.A1)) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A0 = c.A0 + 4u;
            }
            c.A0 = c.A0 + 4u;
            c.RA = pm.ReadU32(c.SP + 20u);
            c.S0 = pm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Copies a 384-halfword block into one 768-byte slot of the buffer at 2147942400 − 4660,
        /// then calls LoadImage. A0 indexes a word table at 2149056512 − 9276, whose entry address
        /// is the table plus 4·A0. A zero entry means there is no source, and the method returns
        /// without copying or calling LoadImage. The selector word at 2149056512 − 9272 picks the
        /// slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w1_058(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.V1 = 2149056512u;
            c.V1 = pm.ReadU32(c.V1 - 9272u);
            // Turns the index into a byte offset of four bytes per entry. For example, index 2
            // reads the word at table + 8.
            c.A0 = c.A0 << 2;
            pm.WriteU32(c.SP + 24u, c.RA);
            c.At = 2149056512u;
            c.At = c.At + c.A0;
            c.A1 = pm.ReadU32(c.At - 9276u);
            // V0 = selector × 3 × 256 = selector × 768, the size of one slot and exactly the 384
            // halfwords copied below. Selector 0 writes at the buffer start, and selector 1 at
            // buffer + 768.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            c.V1 = 2147942400u;
            c.V1 = c.V1 - 4660u;
            if (c.A1 == 0u)
            {
                c.V1 = c.V0 + c.V1;
            }
            else
            {
                c.V1 = c.V0 + c.V1;
                c.A0 = 0u;
                // Copies one halfword at a time from the source to the slot. A0 counts the copies,
                // and the signed test against 384 stops after the 384th, so exactly 768 bytes are
                // written.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = pm.ReadU16(c.A1);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + 1u;
                    pm.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = ((int)(c.A0) < (int)(384)) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        break;
                    }
                    c.V1 = c.V1 + 2u;
                }
                c.V1 = c.V1 + 2u;
                // Builds a four-halfword record in the frame: 0 at SP+16, 241 at SP+18, 256 at
                // SP+20 and 3 at SP+22. A0 points at this record and A1 at the buffer start, not
                // at the chosen slot, and both go to LoadImage. 256 × 3 = 768, twice the 384
                // halfwords just copied.
                c.V0 = 256u;
                pm.WriteU16(c.SP + 20u, (ushort)c.V0);
                c.V0 = 3u;
                pm.WriteU16(c.SP + 22u, (ushort)c.V0);
                c.V0 = 241u;
                c.A0 = c.SP + 16u;
                c.A1 = 2147942400u;
                c.A1 = c.A1 - 4660u;
                pm.WriteU16(c.SP + 16u, (ushort)0);
                pm.WriteU16(c.SP + 18u, (ushort)c.V0);
                c.RA = 2149047620u;
                SoTN_main.LoadImage(c, m);
            }
            // Reloads the RA saved at SP+24 and drops the 32-byte frame. No S register is used
            // here, so none was saved.
            c.RA = pm.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Stores A0 into a word of the structure whose address is held at 2147745792 − 14456. It
        /// writes +64 when the selector word at 2149056512 − 9272 is zero and +72 otherwise. No
        /// frame is opened, and only V0 and V1 change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w1_058(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = pm.ReadU32(c.V1 - 14456u);
            c.V0 = 2149056512u;
            c.V0 = pm.ReadU32(c.V0 - 9272u);
            if (c.V0 == 0u)
            {
                c.V1 = c.V1 + 64u;
            }
            else
            {
                c.V1 = c.V1 + 64u;
                c.V1 = c.V1 + 8u;
            }
            pm.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Uses the same selection as the routine above, but with offsets 68 and 76. Together the
        /// two routines fill +64 and +68 for selector zero, and +72 and +76 for any non-zero
        /// selector.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w1_058(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V1 = 2147745792u;
            c.V1 = pm.ReadU32(c.V1 - 14456u);
            c.V0 = 2149056512u;
            c.V0 = pm.ReadU32(c.V0 - 9272u);
            if (c.V0 == 0u)
            {
                c.V1 = c.V1 + 68u;
            }
            else
            {
                c.V1 = c.V1 + 68u;
                c.V1 = c.V1 + 8u;
            }
            pm.WriteU32(c.V1, c.A0);
        }

        /// <summary>
        /// Writes the low byte of A0 to +172 of the object whose address is stored at 2147942400 −
        /// 15432, and clears that object's halfwords at +82 and +80. The pointer is loaded again
        /// before the second group of writes. EntityWeaponAttack works on these same offsets of its
        /// own object whenever it sets +172.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetWeaponAnimation_w1_058(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432u);
            pm.WriteU8(c.V0 + 172u, (byte)c.A0);
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 - 15432u);
            pm.WriteU16(c.V0 + 82u, (ushort)0);
            pm.WriteU16(c.V0 + 80u, (ushort)0);
        }

        /// <summary>
        /// Moves the signed word at +8 of the object at 2147942400 − 15432 toward zero by A0,
        /// without crossing zero. A negative value has A0 added; zero or a positive value has A0
        /// subtracted. If the result would change sign, it is stored and then overwritten with 0.
        /// With A0 = 2000: −5000 becomes −3000, −1000 becomes 0, and 1500 becomes 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecelerateX_w1_058(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU32(c.V1 - 15432u);
            c.V0 = pm.ReadU32(c.V1 + 8u);
            // Only the sign of the stored value picks the branch. A starting value of 0 takes the
            // subtracting branch and ends at 0 for any A0 that is non-negative as a signed number.
            if ((int)(c.V0) < 0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)(c.V0) <= 0)
                {
                    pm.WriteU32(c.V1 + 8u, c.V0);
                    return;
                }
                // The stored sum is replaced at once by 0, so the clamped value is the one that
                // remains.
                pm.WriteU32(c.V1 + 8u, c.V0);
                pm.WriteU32(c.V1 + 8u, 0u);
            }
            else
            {
                c.V0 = c.V0 - c.A0;
                if ((int)(c.V0) >= 0)
                {
                    pm.WriteU32(c.V1 + 8u, c.V0);
                    return;
                }
                pm.WriteU32(c.V1 + 8u, c.V0);
                pm.WriteU32(c.V1 + 8u, 0u);
            }
        }

        /// <summary>
        /// Applies the same rule as DecelerateX to the signed word at +12 of the same object. With
        /// A0 = 100, 250 becomes 150 and −60 becomes 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DecelerateY_w1_058(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU32(c.V1 - 15432u);
            c.V0 = pm.ReadU32(c.V1 + 12u);
            if ((int)(c.V0) < 0)
            {
                c.V0 = c.A0 + c.V0;
                if ((int)(c.V0) <= 0)
                {
                    pm.WriteU32(c.V1 + 12u, c.V0);
                    return;
                }
                pm.WriteU32(c.V1 + 12u, c.V0);
                pm.WriteU32(c.V1 + 12u, 0u);
            }
            else
            {
                c.V0 = c.V0 - c.A0;
                if ((int)(c.V0) >= 0)
                {
                    pm.WriteU32(c.V1 + 12u, c.V0);
                    return;
                }
                pm.WriteU32(c.V1 + 12u, c.V0);
                pm.WriteU32(c.V1 + 12u, 0u);
            }
        }

        /// <summary>
        /// Stores A0 as the word at +8 of the object at 2147942400 − 15432. The value is negated
        /// when that object's halfword at +20 equals 1, and stored unchanged for any other value.
        /// For example, A0 = 20000 with +20 = 1 stores −20000. This is the word DecelerateX later
        /// pulls toward zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSpeedX_w1_058(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.A1 = 2147942400u;
            c.A1 = pm.ReadU32(c.A1 - 15432u);
            c.V1 = pm.ReadU16(c.A1 + 20u);
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                // 0u − A0 is two's-complement negation in unsigned arithmetic, so A0 = 0 stays 0.
                c.A0 = 0u - c.A0;
            }
            pm.WriteU32(c.A1 + 8u, c.A0);
        }

        /// <summary>
        /// Calls the fixed routine at 2149047376 with A0 = 2147942400 + 16280, depending on the
        /// mode in A0. Mode 0 calls it unconditionally. Mode 1 calls it only when the halfword at
        /// 2147942400 + 12136 is non-zero, and then clears that halfword, so a second mode-1 call
        /// does nothing until the halfword is set again. Any other mode makes no call.
        /// EntityWeaponAttack sets that halfword to 1 during start-up and clears it in two other
        /// handlers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w1_058(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            c.SP = c.SP - 24u;
            pm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            // S0 holds the mode across the call. After the mode-0 path S0 is still 0, so the test
            // against 1 fails and the routine is called only once.
            if (c.S0 != 0u)
            {
                pm.WriteU32(c.SP + 20u, c.RA);
            }
            else
            {
                pm.WriteU32(c.SP + 20u, c.RA);
                c.A0 = 2147942400u;
                c.A0 = c.A0 + 16280u;
                c.RA = 2149047976u;
                Dispatcher.Call(c, m, 2149047376u);
            }
            c.V0 = 1u;
            if (c.S0 == c.V0)
            {
                // S0 is reused as the flag's address, so the clear after the call needs no address
                // rebuild.
                c.S0 = 2147942400u;
                c.S0 = c.S0 + 12136u;
                c.V0 = pm.ReadU16(c.S0);
                if (c.V0 != 0u)
                {
                    c.A0 = 2147942400u;
                    c.A0 = c.A0 + 16280u;
                    c.RA = 2149048028u;
                    Dispatcher.Call(c, m, 2149047376u);
                    // The flag is cleared only after the call returns.
                    pm.WriteU16(c.S0, (ushort)0);
                }
            }
            c.RA = pm.ReadU32(c.SP + 20u);
            c.S0 = pm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Fills a buffer in its own frame by calling the function whose address is at 2147745792 −
        /// 14384. The arguments are A0 = the selector word at 2149056512 − 9272, A1 = SP+16, and A2
        /// = the sign-extended halfword at object+174. It then copies chosen buffer fields into the
        /// object in A0, according to the mode in A1. Mode 0 or 1 copies seven fields and calls the
        /// function at 2147745792 − 14332 with the object. Mode 2 copies only +64. Negative modes
        /// and modes above 2 copy nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w1_058(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            // Opens an 88-byte frame. The buffer starts at SP+16, and the fields copied from it
            // lie between SP+24 and SP+65. S0, S1 and RA are kept at SP+72, +76 and +80, above the
            // buffer.
            c.SP = c.SP - 88u;
            pm.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            c.A0 = 2149056512u;
            c.A0 = pm.ReadU32(c.A0 - 9272u);
            c.V0 = 2147745792u;
            c.V0 = pm.ReadU32(c.V0 - 14384u);
            pm.WriteU32(c.SP + 76u, c.S1);
            // S1 keeps the mode and S0 the object, because A0 through A2 are rebuilt as arguments
            // for the call below.
            c.S1 = c.A1;
            pm.WriteU32(c.SP + 80u, c.RA);
            c.A2 = (uint)(short)pm.ReadU16(c.S0 + 174u);
            c.A1 = c.SP + 16u;
            c.RA = 2149048104u;
            Dispatcher.Call(c, m, c.V0);
            // A negative mode needs its own test, because the later compare against 2 is signed
            // and would otherwise treat it like mode 0 or 1 and copy fields.
            if ((int)(c.S1) < 0)
            {
                c.V0 = ((int)(c.S1) < (int)(2)) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)(c.S1) < (int)(2)) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    // The mode here is 2 or more. Exactly 2 goes to L0, and larger values skip
                    // straight to L1.
                    if (c.S1 != c.V0)
                    {
                        goto L1;
                    }
                    goto L0;
                }
                // For mode 0 or 1, halfwords at buffer offsets 8, 12, 40, 38, 42 and 48 (counted
                // from SP+16) go to object +64, +66, +60, +88, +106 and +50. The byte at buffer
                // offset 26 goes to +73.
                c.V0 = pm.ReadU16(c.SP + 24u);
                pm.WriteU16(c.S0 + 64u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.SP + 28u);
                pm.WriteU16(c.S0 + 66u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.SP + 56u);
                pm.WriteU16(c.S0 + 60u, (ushort)c.V0);
                c.V0 = pm.ReadU8(c.SP + 42u);
                pm.WriteU8(c.S0 + 73u, (byte)c.V0);
                c.V0 = pm.ReadU16(c.SP + 54u);
                pm.WriteU16(c.S0 + 88u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.SP + 58u);
                pm.WriteU16(c.S0 + 106u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.SP + 64u);
                pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                // The object is handed to the second function pointer only after all seven fields
                // are in place.
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14332u);
                c.A0 = c.S0;
                c.RA = 2149048240u;
                Dispatcher.Call(c, m, c.V0);
                goto L1;
                L0:
                c.V0 = pm.ReadU16(c.SP + 24u);
                pm.WriteU16(c.S0 + 64u, (ushort)c.V0);
            }
            L1:
            c.V1 = pm.ReadU16(c.S0 + 60u);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V0 = 255u;
            }
            else
            {
                c.V0 = 255u;
                pm.WriteU16(c.S0 + 64u, (ushort)c.V0);
            }
            c.RA = pm.ReadU32(c.SP + 80u);
            c.S1 = pm.ReadU32(c.SP + 76u);
            c.S0 = pm.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
        }

        /// <summary>
        /// Runs one step of a state machine for the object in A0, keyed by the halfword at +44.
        /// Before dispatching, it may force the step to 3 or 4 from bits of global words, and it
        /// copies some globals into the object. Steps 0 to 4 jump through a word table. Most paths
        /// then finish in a tail that calls the function at 2147745792 − 14312 (unless the step is
        /// 4) and copies three more globals into the object. The L16 path instead hands the object
        /// to the fixed routine at 2149047376 and skips that tail.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w1_058(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            // Opens a 32-byte frame with S0 at SP+16, S1 at +20, S2 at +24 and RA at +28. S1 holds
            // the object. S2 is a 0/1 offset added to several values written to +172. A0 starts at
            // 0 because the L4–L11 chain counts up from it.
            c.SP = c.SP - 32u;
            pm.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            c.A0 = 0u;
            pm.WriteU32(c.SP + 24u, c.S2);
            c.S2 = 0u;
            c.V0 = 2149056512u;
            c.V0 = pm.ReadU32(c.V0 - 9272u);
            // The mask is 128 when the selector word at 2149056512 − 9272 is zero and 32
            // otherwise. It is tested against the word at 2147942400 + 12008.
            c.V1 = 128u;
            pm.WriteU32(c.SP + 28u, c.RA);
            if (c.V0 == 0u)
            {
                pm.WriteU32(c.SP + 16u, c.S0);
            }
            else
            {
                pm.WriteU32(c.SP + 16u, c.S0);
                c.V1 = 32u;
            }
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 + 12008u);
            c.V0 = c.V1 & c.V0;
            // When the masked bit is clear and the step is 0, 1 or 2, the step jumps to 3, and the
            // halfwords at +80 and +82 are cleared. The compare is unsigned. A1 = 4 is loaded on
            // both paths because the tests that follow compare against step 4.
            if (c.V0 != 0u)
            {
                c.A1 = 4u;
            }
            else
            {
                c.A1 = 4u;
                c.V0 = pm.ReadU16(c.S1 + 44u);
                c.V0 = (c.V0 < (uint)3) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    pm.WriteU16(c.S1 + 82u, (ushort)0);
                    pm.WriteU16(c.S1 + 80u, (ushort)0);
                    pm.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
            }
            // Unless the step is 4, the object takes the words at 2147942400 + 13272 and + 13276
            // into +0 and +4, and the halfword at + 13292 into +20. In step 4 these fields keep
            // their own values.
            c.V0 = pm.ReadU16(c.S1 + 44u);
            if (c.V0 == c.A1)
            {
                c.V1 = 65536u;
            }
            else
            {
                c.V1 = 65536u;
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU32(c.V0 + 13272u);
                pm.WriteU32(c.S1, c.V0);
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU32(c.V0 + 13276u);
                pm.WriteU32(c.S1 + 4u, c.V0);
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU16(c.V0 + 13292u);
                pm.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
            // Bit 16 (mask 65536) of the word at 2147942400 + 12076 starts step 4, but only once:
            // if the step is already 4, nothing is set up again.
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU32(c.V0 + 12076u);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                c.V0 = pm.ReadU16(c.S1 + 44u);
                if (c.V0 == c.A1)
                {
                    c.V1 = 4u;
                }
                else
                {
                    c.V1 = 4u;
                    c.V0 = 2147942400u;
                    // Sets up step 4. +36 = the halfword at 2147942400 + 13308 plus 2. +8 = the
                    // word at + 13280, doubled when bit 0 of the word at + 12064 is clear. +12 =
                    // 4294705152 | 32768, which is −229376 as a signed word. +124 = 128 starts the
                    // double countdown in L15, +52 = 134217728, and +86 = 62.
                    c.V0 = pm.ReadU16(c.V0 + 13308u);
                    pm.WriteU16(c.S1 + 44u, (ushort)c.V1);
                    c.V0 = c.V0 + 2u;
                    pm.WriteU16(c.S1 + 36u, (ushort)c.V0);
                    c.V0 = 2147942400u;
                    c.V0 = pm.ReadU32(c.V0 + 12064u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2147942400u;
                        c.V0 = pm.ReadU32(c.V0 + 13280u);
                        pm.WriteU32(c.S1 + 8u, c.V0);
                    }
                    else
                    {
                        c.V0 = 2147942400u;
                        c.V0 = pm.ReadU32(c.V0 + 13280u);
                        c.V0 = c.V0 << 1;
                        pm.WriteU32(c.S1 + 8u, c.V0);
                    }
                    c.V0 = 4294705152u;
                    c.V0 = c.V0 | 32768u;
                    pm.WriteU32(c.S1 + 12u, c.V0);
                    c.V0 = 128u;
                    pm.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = 134217728u;
                    pm.WriteU32(c.S1 + 52u, c.V0);
                    c.V0 = 62u;
                    pm.WriteU16(c.S1 + 86u, (ushort)c.V0);
                }
            }
            // S2 becomes 1 only when the halfword at 2147942400 + 13316 is 2 and the one at +
            // 13318 is not 2. In that case the values 10 and 12, and the L12 value, written to
            // +172 each rise by one.
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU16(c.V1 + 13316u);
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU16(c.V0 + 13318u);
                if (c.V0 != c.V1)
                {
                    c.S2 = c.S2 + 1u;
                }
            }
            // Steps 5 and above skip the table and go straight to the tail with V1 = step. Steps
            // 0–4 read their handler address from the table at 2149056512 − 9268 + 4·step; step 3,
            // for example, reads the word at − 9256.
            c.V1 = pm.ReadU16(c.S1 + 44u);
            c.V0 = (c.V1 < (uint)5) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = pm.ReadU32(c.At - 9268u);
                uint switchVar = c.V0;
                // The loaded address is compared with the handler addresses this method holds. A
                // value that is not listed is passed to Dispatcher.Call, and the method returns as
                // soon as that call does.
                if (switchVar <= 2149048876u)
                {
                    if (switchVar == 2149048720u)
                    {
                        goto L0;
                    }
                    if (switchVar == 2149048876u)
                    {
                        goto L2;
                    }
                }
                else
                {
                    if (switchVar == 2149048912u)
                    {
                        goto L3;
                    }
                    if (switchVar == 2149049036u)
                    {
                        goto L14;
                    }
                    if (switchVar == 2149049068u)
                    {
                        goto L15;
                    }
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 - 12224u;
                c.RA = 2149048736u;
                Dispatcher.Call(c, m, 2149047636u);
                c.V0 = 2149056512u;
                c.V0 = pm.ReadU32(c.V0 - 9272u);
                if (c.V0 == 0u)
                {
                    c.V0 = 4294934546u;
                }
                else
                {
                    c.V0 = 4294934546u;
                    pm.WriteU16(c.S1 + 84u, (ushort)c.V0);
                    c.V0 = 296u;
                    pm.WriteU16(c.S1 + 22u, (ushort)c.V0);
                    c.V0 = 102u;
                    goto L1;
                }
                c.V0 = 4294934544u;
                pm.WriteU16(c.S1 + 84u, (ushort)c.V0);
                c.V0 = 272u;
                pm.WriteU16(c.S1 + 22u, (ushort)c.V0);
                c.V0 = 100u;
                L1:
                pm.WriteU16(c.S1 + 90u, (ushort)c.V0);
                c.A0 = c.S1;
                c.V0 = 393216u;
                pm.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU16(c.V0 + 13308u);
                c.S0 = 1u;
                c.V0 = c.V0 - 2u;
                pm.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.At = 2147942400u;
                pm.WriteU16(c.At + 12136u, (ushort)c.S0);
                c.A1 = 0u;
                c.RA = 2149048848u;
                Dispatcher.Call(c, m, 2149048052u);
                // The old signed value of +64 is saved to the word at 2149056512 − 5312 before +64
                // is set to 1, and the step advances by one. Execution then falls into L2 within
                // the same call.
                c.V1 = (uint)(short)pm.ReadU16(c.S1 + 64u);
                c.V0 = pm.ReadU16(c.S1 + 44u);
                pm.WriteU16(c.S1 + 64u, (ushort)c.S0);
                c.V0 = c.V0 + 1u;
                c.At = 2149056512u;
                pm.WriteU32(c.At - 5312u, c.V1);
                pm.WriteU16(c.S1 + 44u, (ushort)c.V0);
                L2:
                c.V1 = (uint)(short)pm.ReadU16(c.S1 + 82u);
                c.V0 = c.S2 + 10u;
                if ((int)(c.V1) >= 0)
                {
                    pm.WriteU8(c.S1 + 172u, (byte)c.V0);
                    goto L17;
                }
                pm.WriteU8(c.S1 + 172u, (byte)c.V0);
                c.V0 = pm.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto L17;
                L3:
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU8(c.V0 + 13444u);
                c.V1 = c.V0 - 7u;
                c.V0 = (c.V1 < (uint)20) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                }
                else
                {
                    c.V0 = c.V1 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = pm.ReadU32(c.At - 9244u);
                    switchVar = c.V0;
                    if (switchVar <= 2149048992u)
                    {
                        if (switchVar <= 2149048976u)
                        {
                            if (switchVar <= 2149048968u)
                            {
                                if (switchVar == 2149048964u)
                                {
                                    goto L4;
                                }
                                if (switchVar == 2149048968u)
                                {
                                    goto L5;
                                }
                            }
                            else
                            {
                                if (switchVar == 2149048972u)
                                {
                                    goto L6;
                                }
                                if (switchVar == 2149048976u)
                                {
                                    goto L7;
                                }
                            }
                        }
                        else if (switchVar <= 2149048984u)
                        {
                            if (switchVar == 2149048980u)
                            {
                                goto L8;
                            }
                            if (switchVar == 2149048984u)
                            {
                                goto L9;
                            }
                        }
                        else
                        {
                            if (switchVar == 2149048988u)
                            {
                                goto L10;
                            }
                            if (switchVar == 2149048992u)
                            {
                                goto L11;
                            }
                        }
                    }
                    else if (switchVar <= 2149050192u)
                    {
                        if (switchVar <= 2149049476u)
                        {
                            if (switchVar == 2149049012u)
                            {
                                goto L12;
                            }
                            if (switchVar == 2149049476u)
                            {
                                goto L19;
                            }
                        }
                        else
                        {
                            if (switchVar == 2149050044u)
                            {
                                goto L21;
                            }
                            if (switchVar == 2149050192u)
                            {
                                goto L22;
                            }
                        }
                    }
                    else if (switchVar <= 2149050408u)
                    {
                        if (switchVar == 2149050252u)
                        {
                            goto L23;
                        }
                        if (switchVar == 2149050408u)
                        {
                            goto L25;
                        }
                    }
                    else
                    {
                        if (switchVar == 2149050712u)
                        {
                            goto L26;
                        }
                        if (switchVar == 2149050760u)
                        {
                            goto L29;
                        }
                    }
                    Dispatcher.Call(c, m, c.V0);
                    return;
                    // L4 to L10 fall through into each other, each adding 1 to A0, which is 0
                    // here, and L11 then adds 2. Entering at L4 writes 9 to +172, at L10 writes 3,
                    // and at L11 writes 2. These paths also set +80 from the halfword at
                    // 2147942400 + 13352, and they do not add S2.
                    L4:
                    c.A0 = c.A0 + 1u;
                    L5:
                    c.A0 = c.A0 + 1u;
                    L6:
                    c.A0 = c.A0 + 1u;
                    L7:
                    c.A0 = c.A0 + 1u;
                    L8:
                    c.A0 = c.A0 + 1u;
                    L9:
                    c.A0 = c.A0 + 1u;
                    L10:
                    c.A0 = c.A0 + 1u;
                    L11:
                    c.V0 = 2147942400u;
                    c.V0 = pm.ReadU16(c.V0 + 13352u);
                    c.A0 = c.A0 + 2u;
                    pm.WriteU16(c.S1 + 80u, (ushort)c.V0);
                    goto L13;
                }
                L12:
                pm.WriteU16(c.S1 + 80u, (ushort)0);
                c.A0 = c.A0 + c.S2;
                L13:
                c.V0 = 2u;
                pm.WriteU8(c.S1 + 172u, (byte)c.A0);
                pm.WriteU16(c.S1 + 82u, (ushort)c.V0);
                goto L17;
                L14:
                c.At = 2147942400u;
                pm.WriteU16(c.At + 12136u, (ushort)0);
                c.V1 = (uint)(short)pm.ReadU16(c.S1 + 82u);
                c.V0 = c.S2 + 12u;
                if ((int)(c.V1) >= 0)
                {
                    pm.WriteU8(c.S1 + 172u, (byte)c.V0);
                    goto L17;
                }
                pm.WriteU8(c.S1 + 172u, (byte)c.V0);
                goto L16;
                L15:
                pm.WriteU16(c.S1 + 60u, (ushort)0);
                c.At = 2147942400u;
                pm.WriteU16(c.At + 12136u, (ushort)0);
                c.V0 = pm.ReadU8(c.S1 + 25u);
                c.V1 = pm.ReadU32(c.S1 + 4u);
                c.A0 = pm.ReadU32(c.S1 + 12u);
                c.V0 = c.V0 | 4u;
                pm.WriteU8(c.S1 + 25u, (byte)c.V0);
                c.V0 = pm.ReadU32(c.S1);
                c.V1 = c.V1 + c.A0;
                pm.WriteU32(c.S1 + 4u, c.V1);
                c.V1 = pm.ReadU32(c.S1 + 12u);
                c.A0 = pm.ReadU32(c.S1 + 8u);
                c.V1 = c.V1 + 10240u;
                pm.WriteU32(c.S1 + 12u, c.V1);
                c.V1 = pm.ReadU16(c.S1 + 30u);
                c.V0 = c.V0 + c.A0;
                pm.WriteU32(c.S1, c.V0);
                // +124 is decremented twice per call. After the first decrement, a signed value
                // below 16 sets bit 7 (128) of +25. After the second, zero sends the object to
                // L16. Starting from 128, as step 4 sets it, the 64th call reaches 0.
                c.V0 = pm.ReadU16(c.S1 + 124u);
                c.V1 = c.V1 + 128u;
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S1 + 124u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V0 = ((int)(c.V0) < (int)(16)) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    pm.WriteU16(c.S1 + 30u, (ushort)c.V1);
                }
                else
                {
                    pm.WriteU16(c.S1 + 30u, (ushort)c.V1);
                    c.V0 = pm.ReadU8(c.S1 + 25u);
                    c.V0 = c.V0 | 128u;
                    pm.WriteU8(c.S1 + 25u, (byte)c.V0);
                }
                c.V0 = pm.ReadU16(c.S1 + 124u);
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S1 + 124u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    goto L17;
                }
                L16:
                c.A0 = c.S1;
                c.RA = 2149049228u;
                Dispatcher.Call(c, m, 2149047376u);
                goto L18;
                L17:
                c.V1 = pm.ReadU16(c.S1 + 44u);
            }
            // Tail: unless the step is 4, calls the function at 2147745792 − 14312 with A0 =
            // 2149056512 − 9412 and A1 = 2149056512 − 9340. It then copies the byte at 2147942400
            // + 13297 into +25, and the halfwords at + 13300 and + 13306 into +28 and +34. These
            // copies run after the handler on every path that reaches L17.
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 - 9412u;
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14312u);
                c.A1 = 2149056512u;
                c.A1 = c.A1 - 9340u;
                c.RA = 2149049284u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU8(c.V0 + 13297u);
            pm.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU16(c.V0 + 13300u);
            pm.WriteU16(c.S1 + 28u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU16(c.V0 + 13306u);
            pm.WriteU16(c.S1 + 34u, (ushort)c.V0);
            L18:
            c.RA = pm.ReadU32(c.SP + 28u);
            c.S2 = pm.ReadU32(c.SP + 24u);
            c.S1 = pm.ReadU32(c.SP + 20u);
            c.S0 = pm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
            L19:
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = pm.ReadU32(c.V0 - 14408u);
            c.A1 = 2u;
            c.RA = 2149049500u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V1 = uint.MaxValue;
            if (c.V0 == c.V1)
            {
                pm.WriteU32(c.S0 + 100u, c.V0);
                goto L30;
            }
            pm.WriteU32(c.S0 + 100u, c.V0);
            c.A0 = 2149056512u;
            c.A0 = c.A0 - 12224u;
            c.RA = 2149049536u;
            Dispatcher.Call(c, m, 2149047636u);
            c.V0 = 2149056512u;
            c.V0 = pm.ReadU32(c.V0 - 9272u);
            if (c.V0 == 0u)
            {
                c.V0 = 4294934546u;
            }
            else
            {
                c.V0 = 4294934546u;
                pm.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 296u;
                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 297u;
                pm.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V0 = 102u;
                pm.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = 128u;
                pm.WriteU8(c.S0 + 124u, (byte)0);
                pm.WriteU8(c.S0 + 125u, (byte)c.V0);
                goto L20;
            }
            c.V0 = 4294934544u;
            pm.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = 272u;
            pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
            c.V0 = 273u;
            pm.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = 100u;
            pm.WriteU16(c.S0 + 90u, (ushort)c.V0);
            c.V0 = 128u;
            pm.WriteU8(c.S0 + 124u, (byte)c.V0);
            pm.WriteU8(c.S0 + 125u, (byte)0);
            L20:
            c.V0 = 75563008u;
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            pm.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = pm.ReadU16(c.S0 + 6u);
            c.V1 = pm.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 - 8u;
            pm.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU16(c.V1 + 13308u);
            c.A1 = c.V0 + c.A0;
            c.V1 = c.V1 - 2u;
            pm.WriteU16(c.S0 + 36u, (ushort)c.V1);
            c.V1 = 2147942400u;
            c.V1 = pm.ReadU16(c.V1 + 13292u);
            c.V0 = 62u;
            pm.WriteU16(c.S0 + 86u, (ushort)c.V0);
            c.V0 = 3u;
            pm.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 415u;
            pm.WriteU16(c.S0 + 28u, (ushort)0);
            pm.WriteU16(c.S0 + 26u, (ushort)0);
            pm.WriteU16(c.S0 + 20u, (ushort)c.V1);
            pm.WriteU16(c.A1 + 14u, (ushort)c.V0);
            c.V0 = 25u;
            c.V1 = 128u;
            pm.WriteU16(c.A1 + 26u, (ushort)c.V0);
            c.V0 = 207u;
            pm.WriteU8(c.A1 + 36u, (byte)c.V1);
            pm.WriteU8(c.A1 + 12u, (byte)c.V1);
            pm.WriteU8(c.A1 + 48u, (byte)c.V0);
            pm.WriteU8(c.A1 + 24u, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S0 + 124u);
            pm.WriteU8(c.A1 + 25u, (byte)c.V0);
            pm.WriteU8(c.A1 + 13u, (byte)c.V0);
            c.V0 = pm.ReadU8(c.S0 + 124u);
            c.A0 = 4294836224u;
            c.V0 = c.V0 + 79u;
            pm.WriteU8(c.A1 + 49u, (byte)c.V0);
            pm.WriteU8(c.A1 + 37u, (byte)c.V0);
            pm.WriteU16(c.S0 + 130u, (ushort)0);
            pm.WriteU8(c.A1 + 42u, (byte)c.V1);
            pm.WriteU8(c.A1 + 41u, (byte)c.V1);
            pm.WriteU8(c.A1 + 40u, (byte)c.V1);
            pm.WriteU8(c.A1 + 30u, (byte)c.V1);
            pm.WriteU8(c.A1 + 29u, (byte)c.V1);
            pm.WriteU8(c.A1 + 28u, (byte)c.V1);
            pm.WriteU8(c.A1 + 18u, (byte)c.V1);
            pm.WriteU8(c.A1 + 17u, (byte)c.V1);
            pm.WriteU8(c.A1 + 16u, (byte)c.V1);
            pm.WriteU8(c.A1 + 6u, (byte)c.V1);
            pm.WriteU8(c.A1 + 5u, (byte)c.V1);
            pm.WriteU8(c.A1 + 4u, (byte)c.V1);
            c.V0 = pm.ReadU16(c.S0 + 36u);
            c.V1 = 117u;
            pm.WriteU16(c.A1 + 50u, (ushort)c.V1);
            c.V0 = c.V0 - 4u;
            pm.WriteU16(c.A1 + 38u, (ushort)c.V0);
            c.A1 = pm.ReadU32(c.A1);
            c.V0 = 400u;
            pm.WriteU16(c.A1 + 14u, (ushort)c.V0);
            c.V0 = 30u;
            pm.WriteU16(c.A1 + 26u, (ushort)c.V0);
            c.V0 = 120u;
            pm.WriteU8(c.A1 + 36u, (byte)c.V0);
            pm.WriteU8(c.A1 + 12u, (byte)c.V0);
            c.V0 = 127u;
            pm.WriteU8(c.A1 + 48u, (byte)c.V0);
            pm.WriteU8(c.A1 + 24u, (byte)c.V0);
            c.V0 = 8u;
            pm.WriteU8(c.A1 + 25u, (byte)c.V0);
            pm.WriteU8(c.A1 + 13u, (byte)c.V0);
            c.V0 = 15u;
            pm.WriteU8(c.A1 + 49u, (byte)c.V0);
            pm.WriteU8(c.A1 + 37u, (byte)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 36u);
            c.V1 = 8u;
            pm.WriteU16(c.A1 + 50u, (ushort)c.V1);
            c.V0 = c.V0 + 4u;
            pm.WriteU16(c.A1 + 38u, (ushort)c.V0);
            c.RA = 2149049992u;
            SetSpeedX_w1_058(c, m);
            c.A0 = 1u;
            pm.WriteU32(c.S0 + 12u, 0u);
            c.RA = 2149050004u;
            Dispatcher.Call(c, m, 2149047940u);
            c.V0 = 2147745792u;
            c.V0 = pm.ReadU32(c.V0 - 14372u);
            c.A0 = 1601u;
            c.RA = 2149050024u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 1u;
            c.At = 2148073472u;
            pm.WriteU32(c.At + 29728u, c.V0);
            goto L27;
            L21:
            c.A0 = 4096u;
            c.RA = 2149050052u;
            Dispatcher.Call(c, m, 2149047756u);
            c.V0 = pm.ReadU32(c.S0 + 12u);
            c.V1 = pm.ReadU16(c.S0 + 26u);
            c.A0 = pm.ReadU32(c.S0 + 8u);
            c.V0 = c.V0 - 10240u;
            pm.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = pm.ReadU32(c.S0);
            c.V1 = c.V1 + 12u;
            pm.WriteU16(c.S0 + 26u, (ushort)c.V1);
            c.A1 = (uint)(short)pm.ReadU16(c.S0 + 26u);
            pm.WriteU16(c.S0 + 28u, (ushort)c.V1);
            c.V1 = pm.ReadU32(c.S0 + 4u);
            c.V0 = c.V0 + c.A0;
            pm.WriteU32(c.S0, c.V0);
            c.V0 = c.A1 << 2;
            c.V0 = c.V0 + c.A1;
            c.A0 = pm.ReadU32(c.S0 + 12u);
            c.A1 = c.V0 << 3;
            c.V1 = c.V1 + c.A0;
            if ((int)(c.A1) >= 0)
            {
                pm.WriteU32(c.S0 + 4u, c.V1);
            }
            else
            {
                pm.WriteU32(c.S0 + 4u, c.V1);
                c.A1 = c.A1 + 255u;
            }
            c.V0 = (uint)(short)pm.ReadU16(c.S0 + 26u);
            c.V1 = (uint)((int)(c.A1) >> 8);
            c.V0 = ((int)(c.V0) < (int)(256)) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                pm.WriteU16(c.S0 + 130u, (ushort)c.V1);
                goto L31;
            }
            pm.WriteU16(c.S0 + 130u, (ushort)c.V1);
            c.V0 = 40u;
            pm.WriteU16(c.S0 + 130u, (ushort)c.V0);
            c.V0 = 256u;
            pm.WriteU16(c.S0 + 26u, (ushort)c.V0);
            pm.WriteU16(c.S0 + 28u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 44u);
            c.V1 = 64u;
            pm.WriteU16(c.S0 + 128u, (ushort)c.V1);
            goto L28;
            L22:
            c.V0 = pm.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.V0 = 16u;
                goto L31;
            }
            c.V0 = 16u;
            pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = 2147745792u;
            c.V0 = pm.ReadU32(c.V0 - 14372u);
            c.A0 = 1640u;
            c.RA = 2149050244u;
            Dispatcher.Call(c, m, c.V0);
            goto L27;
            L23:
            c.V1 = pm.ReadU32(c.S0 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = pm.ReadU16(c.S0 + 128u);
            c.V1 = c.V1 & 1u;
            if (c.V1 != 0u)
            {
                c.A1 = c.V0 + c.A0;
            }
            else
            {
                c.A1 = c.V0 + c.A0;
                c.V0 = 508u;
                goto L24;
            }
            c.V0 = pm.ReadU16(c.S0 + 36u);
            c.V0 = c.V0 - 2u;
            L24:
            pm.WriteU16(c.A1 + 38u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 26u);
            c.V0 = c.V0 - 16u;
            pm.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if ((int)(c.V0) <= 0)
            {
                pm.WriteU16(c.S0 + 26u, (ushort)0);
            }
            c.V0 = pm.ReadU16(c.S0 + 128u);
            c.V1 = pm.ReadU16(c.S0 + 26u);
            c.V0 = c.V0 - 1u;
            pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                pm.WriteU16(c.S0 + 28u, (ushort)c.V1);
                goto L31;
            }
            pm.WriteU16(c.S0 + 28u, (ushort)c.V1);
            c.V0 = pm.ReadU16(c.S0 + 44u);
            c.V1 = 32u;
            pm.WriteU16(c.S0 + 86u, (ushort)0);
            pm.WriteU16(c.S0 + 128u, (ushort)c.V1);
            goto L28;
            L25:
            c.V1 = pm.ReadU16(c.S0 + 130u);
            c.V0 = pm.ReadU16(c.S0 + 26u);
            c.V1 = c.V1 + 8u;
            c.V0 = c.V0 + 16u;
            pm.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V0 = ((int)(c.V0) < (int)(256)) ? 1u : 0u;
            if (c.V0 != 0u)
            {
                pm.WriteU16(c.S0 + 130u, (ushort)c.V1);
            }
            else
            {
                pm.WriteU16(c.S0 + 130u, (ushort)c.V1);
                c.V0 = 256u;
                pm.WriteU16(c.S0 + 26u, (ushort)c.V0);
            }
            c.V1 = (uint)(short)pm.ReadU16(c.S0 + 26u);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            if ((int)(c.V0) < 0)
            {
                c.V0 = c.V0 + 255u;
            }
            c.V0 = (uint)((int)(c.V0) >> 8);
            pm.WriteU16(c.S0 + 136u, (ushort)c.V0);
            c.V0 = c.V1 << 3;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            if ((int)(c.V0) < 0)
            {
                c.V0 = c.V0 + 255u;
            }
            c.V1 = pm.ReadU32(c.S0 + 100u);
            c.V0 = (uint)((int)(c.V0) >> 8);
            pm.WriteU16(c.S0 + 138u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = pm.ReadU8(c.A1 + 42u);
            c.V0 = (c.V0 < (uint)9) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = pm.ReadU8(c.A1 + 42u);
                c.V0 = c.V0 + 252u;
                pm.WriteU8(c.A1 + 42u, (byte)c.V0);
            }
            c.V0 = pm.ReadU8(c.A1 + 42u);
            pm.WriteU8(c.A1 + 41u, (byte)c.V0);
            pm.WriteU8(c.A1 + 40u, (byte)c.V0);
            pm.WriteU8(c.A1 + 30u, (byte)c.V0);
            pm.WriteU8(c.A1 + 29u, (byte)c.V0);
            pm.WriteU8(c.A1 + 28u, (byte)c.V0);
            pm.WriteU8(c.A1 + 18u, (byte)c.V0);
            pm.WriteU8(c.A1 + 17u, (byte)c.V0);
            pm.WriteU8(c.A1 + 16u, (byte)c.V0);
            pm.WriteU8(c.A1 + 6u, (byte)c.V0);
            pm.WriteU8(c.A1 + 5u, (byte)c.V0);
            pm.WriteU8(c.A1 + 4u, (byte)c.V0);
            c.A0 = pm.ReadU16(c.S0 + 134u);
            c.V0 = pm.ReadU16(c.S0 + 146u);
            c.V1 = pm.ReadU16(c.S0 + 128u);
            c.A0 = c.A0 + 4u;
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 - 1u;
            pm.WriteU16(c.S0 + 128u, (ushort)c.V1);
            c.V1 = c.V1 << 16;
            pm.WriteU16(c.S0 + 134u, (ushort)c.A0);
            if (c.V1 != 0u)
            {
                pm.WriteU16(c.S0 + 146u, (ushort)c.V0);
                goto L31;
            }
            pm.WriteU16(c.S0 + 146u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 44u);
            c.V1 = 40u;
            pm.WriteU16(c.S0 + 128u, (ushort)c.V1);
            goto L28;
            L26:
            c.V0 = pm.ReadU16(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.S1 = 1u;
                goto L31;
            }
            c.S1 = 1u;
            L27:
            c.V0 = pm.ReadU16(c.S0 + 44u);
            L28:
            c.V0 = c.V0 + 1u;
            pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L31;
            L29:
            c.At = 2148073472u;
            pm.WriteU32(c.At + 29728u, 0u);
            L30:
            c.A0 = c.S0;
            c.RA = 2149050776u;
            Dispatcher.Call(c, m, 2149047376u);
            goto L32;
            L31:
            c.V1 = pm.ReadU32(c.S0 + 100u);
            c.A0 = pm.ReadU16(c.S0 + 6u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = pm.ReadU8(c.A1 + 42u);
            c.V1 = pm.ReadU16(c.S0 + 2u);
            c.V0 = (c.V0 < (uint)9) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.A1 + 50u);
                    c.V0 = c.V0 | 8u;
                }
                else
                {
                    c.V0 = pm.ReadU16(c.A1 + 50u);
                    c.V0 = c.V0 & 65527u;
                }
                pm.WriteU16(c.A1 + 50u, (ushort)c.V0);
            }
            c.V0 = pm.ReadU16(c.S0 + 130u);
            c.V0 = c.V1 - c.V0;
            pm.WriteU16(c.A1 + 32u, (ushort)c.V0);
            pm.WriteU16(c.A1 + 8u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 130u);
            c.V0 = c.V1 + c.V0;
            c.V0 = c.V0 - 1u;
            pm.WriteU16(c.A1 + 44u, (ushort)c.V0);
            pm.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 130u);
            c.V0 = c.A0 - c.V0;
            pm.WriteU16(c.A1 + 22u, (ushort)c.V0);
            pm.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 130u);
            c.V0 = c.A0 + c.V0;
            c.V0 = c.V0 - 1u;
            pm.WriteU16(c.A1 + 46u, (ushort)c.V0);
            pm.WriteU16(c.A1 + 34u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU16(c.V0 + 13292u);
            c.A1 = pm.ReadU32(c.A1);
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU16(c.V0 + 13274u);
                c.V1 = c.V0 + 2u;
                c.V0 = c.V0 + 9u;
            }
            else
            {
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU16(c.V0 + 13274u);
                c.V1 = c.V0 - 6u;
                c.V0 = c.V0 + 1u;
            }
            pm.WriteU16(c.A1 + 32u, (ushort)c.V1);
            pm.WriteU16(c.A1 + 8u, (ushort)c.V1);
            pm.WriteU16(c.A1 + 44u, (ushort)c.V0);
            pm.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU16(c.V0 + 13278u);
            c.V1 = c.V0 - 34u;
            c.V0 = c.V0 - 27u;
            pm.WriteU16(c.A1 + 22u, (ushort)c.V1);
            pm.WriteU16(c.A1 + 10u, (ushort)c.V1);
            pm.WriteU16(c.A1 + 46u, (ushort)c.V0);
            if (c.S1 == 0u)
            {
                pm.WriteU16(c.A1 + 34u, (ushort)c.V0);
            }
            else
            {
                pm.WriteU16(c.A1 + 34u, (ushort)c.V0);
                pm.WriteU16(c.A1 + 50u, (ushort)0);
                goto L32;
            }
            c.V0 = 8u;
            pm.WriteU16(c.A1 + 50u, (ushort)c.V0);
            L32:
            c.RA = pm.ReadU32(c.SP + 24u);
            c.S1 = pm.ReadU32(c.SP + 20u);
            c.S0 = pm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Empty body: it returns at once and leaves the context and memory unchanged. The next
        /// four routines are the same.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w1_058(CpuContext c, IMemory m)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w1_058(CpuContext c, IMemory m)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w1_058(CpuContext c, IMemory m)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w1_058(CpuContext c, IMemory m)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w1_058(CpuContext c, IMemory m)
        {
        }

        /// <summary>
        /// Returns 52 in V0 and changes nothing else.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w1_058(CpuContext c, IMemory m)
        {
            c.V0 = 52u;
        }

        /// <summary>
        /// Runs one step per call of a state machine for the object in A0, kept in S0 and keyed by
        /// the halfword at +44. Steps 0–6 jump through the word table at 2149056512 − 9164. Each
        /// handler updates counters and sizes on the object and usually advances the step. Unless
        /// the object is removed, every call ends in L12, which rewrites the corner coordinates of
        /// a 52-byte record and of the record it links to. S1 is a 0/1 flag that only L7 sets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w1_058(CpuContext c, IMemory m)
        {
            PSMemory pm = (PSMemory)m;
            // Opens a 32-byte frame with S0 at SP+16, S1 at +20 and RA at +24. All three are
            // restored at L13.
            c.SP = c.SP - 32u;
            pm.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            pm.WriteU32(c.SP + 24u, c.RA);
            pm.WriteU32(c.SP + 20u, c.S1);
            c.V1 = pm.ReadU16(c.S0 + 44u);
            // Steps 7 and above skip every handler and go straight to L12 with S1 = 0. Steps 0–6
            // read their handler from table + 4·step; step 2, for example, reads the word at
            // 2149056512 − 9156.
            c.V0 = (c.V1 < (uint)7) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.S1 = 0u;
            }
            else
            {
                c.S1 = 0u;
                c.V0 = c.V1 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = pm.ReadU32(c.At - 9164u);
                uint switchVar = c.V0;
                if (switchVar <= 2149050192u)
                {
                    if (switchVar == 2149049476u)
                    {
                        goto L0;
                    }
                    if (switchVar == 2149050044u)
                    {
                        goto L2;
                    }
                    if (switchVar == 2149050192u)
                    {
                        goto L3;
                    }
                }
                else if (switchVar <= 2149050408u)
                {
                    if (switchVar == 2149050252u)
                    {
                        goto L4;
                    }
                    if (switchVar == 2149050408u)
                    {
                        goto L6;
                    }
                }
                else
                {
                    if (switchVar == 2149050712u)
                    {
                        goto L7;
                    }
                    if (switchVar == 2149050760u)
                    {
                        goto L10;
                    }
                }
                // A table value that is not among the seven known handlers is passed to
                // Dispatcher.Call, and the method returns when that call does.
                Dispatcher.Call(c, m, c.V0);
                return;
                L0:
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14408u);
                c.A1 = 2u;
                c.RA = 2149049500u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V1 = uint.MaxValue;
                if (c.V0 == c.V1)
                {
                    pm.WriteU32(c.S0 + 100u, c.V0);
                    goto L11;
                }
                pm.WriteU32(c.S0 + 100u, c.V0);
                // Calls the fixed routine at 2149047636 with A0 = 2149056512 − 12224, the same
                // call the start-up handler of EntityWeaponAttack makes.
                c.A0 = 2149056512u;
                c.A0 = c.A0 - 12224u;
                c.RA = 2149049536u;
                Dispatcher.Call(c, m, 2149047636u);
                c.V0 = 2149056512u;
                c.V0 = pm.ReadU32(c.V0 - 9272u);
                // A selector word of zero gives +22 = 272, +134 = 273, +90 = 100, byte +124 = 128
                // and byte +125 = 0. A non-zero selector gives 296, 297 and 102, with the two
                // bytes swapped. +84 takes the low halfword of one of two constants that differ by
                // 2.
                if (c.V0 == 0u)
                {
                    c.V0 = 4294934546u;
                }
                else
                {
                    c.V0 = 4294934546u;
                    pm.WriteU16(c.S0 + 84u, (ushort)c.V0);
                    c.V0 = 296u;
                    pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    c.V0 = 297u;
                    pm.WriteU16(c.S0 + 134u, (ushort)c.V0);
                    c.V0 = 102u;
                    pm.WriteU16(c.S0 + 90u, (ushort)c.V0);
                    c.V0 = 128u;
                    pm.WriteU8(c.S0 + 124u, (byte)0);
                    pm.WriteU8(c.S0 + 125u, (byte)c.V0);
                    goto L1;
                }
                c.V0 = 4294934544u;
                pm.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 272u;
                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 273u;
                pm.WriteU16(c.S0 + 134u, (ushort)c.V0);
                c.V0 = 100u;
                pm.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = 128u;
                pm.WriteU8(c.S0 + 124u, (byte)c.V0);
                pm.WriteU8(c.S0 + 125u, (byte)0);
                L1:
                c.V0 = 75563008u;
                c.A0 = 2148007936u;
                c.A0 = c.A0 + 28652u;
                pm.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = pm.ReadU16(c.S0 + 6u);
                c.V1 = pm.ReadU32(c.S0 + 100u);
                c.V0 = c.V0 - 8u;
                pm.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2147942400u;
                c.V1 = pm.ReadU16(c.V1 + 13308u);
                c.A1 = c.V0 + c.A0;
                c.V1 = c.V1 - 2u;
                // +36 = the halfword at 2147942400 + 13308 minus 2. This value later sets +38 of
                // both records, as +36 − 4 and +36 + 4.
                pm.WriteU16(c.S0 + 36u, (ushort)c.V1);
                c.V1 = 2147942400u;
                c.V1 = pm.ReadU16(c.V1 + 13292u);
                // Resets the object's own fields: +86 = 62, byte +25 = 3, +26 = +28 = 0, and +130
                // = 0, the half-size used by L12. +20 is copied from the halfword at 2147942400 +
                // 13292.
                c.V0 = 62u;
                pm.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = 3u;
                pm.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = 415u;
                pm.WriteU16(c.S0 + 28u, (ushort)0);
                pm.WriteU16(c.S0 + 26u, (ushort)0);
                pm.WriteU16(c.S0 + 20u, (ushort)c.V1);
                // Fills the first record, which has four groups 12 bytes apart. These are halfword
                // pairs at +8/+10, +20/+22, +32/+34 and +44/+46 (written by L12), byte pairs at
                // +12/+13, +24/+25, +36/+37 and +48/+49, and byte triples at +4–6, +16–18, +28–30
                // and +40–42. The byte pairs get 128 or 207 first and the object's byte +124 (or
                // +124 plus 79) second. Halfwords +14 = 415 and +26 = 25 are also set here.
                pm.WriteU16(c.A1 + 14u, (ushort)c.V0);
                c.V0 = 25u;
                c.V1 = 128u;
                pm.WriteU16(c.A1 + 26u, (ushort)c.V0);
                c.V0 = 207u;
                pm.WriteU8(c.A1 + 36u, (byte)c.V1);
                pm.WriteU8(c.A1 + 12u, (byte)c.V1);
                pm.WriteU8(c.A1 + 48u, (byte)c.V0);
                pm.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = pm.ReadU8(c.S0 + 124u);
                pm.WriteU8(c.A1 + 25u, (byte)c.V0);
                pm.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = pm.ReadU8(c.S0 + 124u);
                c.A0 = 4294836224u;
                c.V0 = c.V0 + 79u;
                pm.WriteU8(c.A1 + 49u, (byte)c.V0);
                pm.WriteU8(c.A1 + 37u, (byte)c.V0);
                pm.WriteU16(c.S0 + 130u, (ushort)0);
                // All twelve triple bytes start at 128. L6 later lowers the one at +42 and copies
                // it to the other eleven.
                pm.WriteU8(c.A1 + 42u, (byte)c.V1);
                pm.WriteU8(c.A1 + 41u, (byte)c.V1);
                pm.WriteU8(c.A1 + 40u, (byte)c.V1);
                pm.WriteU8(c.A1 + 30u, (byte)c.V1);
                pm.WriteU8(c.A1 + 29u, (byte)c.V1);
                pm.WriteU8(c.A1 + 28u, (byte)c.V1);
                pm.WriteU8(c.A1 + 18u, (byte)c.V1);
                pm.WriteU8(c.A1 + 17u, (byte)c.V1);
                pm.WriteU8(c.A1 + 16u, (byte)c.V1);
                pm.WriteU8(c.A1 + 6u, (byte)c.V1);
                pm.WriteU8(c.A1 + 5u, (byte)c.V1);
                pm.WriteU8(c.A1 + 4u, (byte)c.V1);
                c.V0 = pm.ReadU16(c.S0 + 36u);
                c.V1 = 117u;
                // +50 = 117 and +38 = object +36 minus 4.
                pm.WriteU16(c.A1 + 50u, (ushort)c.V1);
                c.V0 = c.V0 - 4u;
                pm.WriteU16(c.A1 + 38u, (ushort)c.V0);
                // A1 follows the link in the first word of the record to a second record. That
                // record is filled with +14 = 400, +26 = 30, byte pairs 120/8, 127/8, 120/15 and
                // 127/15, +50 = 8, and +38 = object +36 plus 4.
                c.A1 = pm.ReadU32(c.A1);
                c.V0 = 400u;
                pm.WriteU16(c.A1 + 14u, (ushort)c.V0);
                c.V0 = 30u;
                pm.WriteU16(c.A1 + 26u, (ushort)c.V0);
                c.V0 = 120u;
                pm.WriteU8(c.A1 + 36u, (byte)c.V0);
                pm.WriteU8(c.A1 + 12u, (byte)c.V0);
                c.V0 = 127u;
                pm.WriteU8(c.A1 + 48u, (byte)c.V0);
                pm.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = 8u;
                pm.WriteU8(c.A1 + 25u, (byte)c.V0);
                pm.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = 15u;
                pm.WriteU8(c.A1 + 49u, (byte)c.V0);
                pm.WriteU8(c.A1 + 37u, (byte)c.V0);
                c.V0 = pm.ReadU16(c.S0 + 36u);
                c.V1 = 8u;
                pm.WriteU16(c.A1 + 50u, (ushort)c.V1);
                c.V0 = c.V0 + 4u;
                pm.WriteU16(c.A1 + 38u, (ushort)c.V0);
                // A0 was set to 4294836224, which is −131072 as a signed word. SetSpeedX stores
                // it, negated when its own object's +20 is 1, into the object addressed at
                // 2147942400 − 15432, which need not be S0. This object's +12 is then cleared.
                c.RA = 2149049992u;
                SetSpeedX_w1_058(c, m);
                c.A0 = 1u;
                pm.WriteU32(c.S0 + 12u, 0u);
                // Calls the fixed routine at 2149047940 with A0 = 1 and the function at 2147745792
                // − 14372 with A0 = 1601, then sets the word at 2148073472 + 29728 to 1. L10
                // clears the same word.
                c.RA = 2149050004u;
                Dispatcher.Call(c, m, 2149047940u);
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14372u);
                c.A0 = 1601u;
                c.RA = 2149050024u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 1u;
                c.At = 2148073472u;
                pm.WriteU32(c.At + 29728u, c.V0);
                goto L8;
                L2:
                c.A0 = 4096u;
                c.RA = 2149050052u;
                Dispatcher.Call(c, m, 2149047756u);
                c.V0 = pm.ReadU32(c.S0 + 12u);
                c.V1 = pm.ReadU16(c.S0 + 26u);
                c.A0 = pm.ReadU32(c.S0 + 8u);
                c.V0 = c.V0 - 10240u;
                pm.WriteU32(c.S0 + 12u, c.V0);
                c.V0 = pm.ReadU32(c.S0);
                c.V1 = c.V1 + 12u;
                pm.WriteU16(c.S0 + 26u, (ushort)c.V1);
                c.A1 = (uint)(short)pm.ReadU16(c.S0 + 26u);
                pm.WriteU16(c.S0 + 28u, (ushort)c.V1);
                c.V1 = pm.ReadU32(c.S0 + 4u);
                c.V0 = c.V0 + c.A0;
                pm.WriteU32(c.S0, c.V0);
                // The half-size +130 = (+26 × 40) / 256, computed as 5·x, then ·8, then an
                // arithmetic shift. Adding 255 to a negative product first makes the division
                // round toward zero: −4000 gives −15, where a bare shift gives −16. A value of +26
                // = 120 gives 18.
                c.V0 = c.A1 << 2;
                c.V0 = c.V0 + c.A1;
                c.A0 = pm.ReadU32(c.S0 + 12u);
                c.A1 = c.V0 << 3;
                c.V1 = c.V1 + c.A0;
                if ((int)(c.A1) >= 0)
                {
                    pm.WriteU32(c.S0 + 4u, c.V1);
                }
                else
                {
                    pm.WriteU32(c.S0 + 4u, c.V1);
                    c.A1 = c.A1 + 255u;
                }
                c.V0 = (uint)(short)pm.ReadU16(c.S0 + 26u);
                c.V1 = (uint)((int)(c.A1) >> 8);
                c.V0 = ((int)(c.V0) < (int)(256)) ? 1u : 0u;
                // Once +26 reaches 256, the values are pinned: +130 = 40 (what the formula gives
                // at 256), +26 = +28 = 256, and +128 = 64 as the next countdown. The step then
                // advances.
                if (c.V0 != 0u)
                {
                    pm.WriteU16(c.S0 + 130u, (ushort)c.V1);
                    goto L12;
                }
                pm.WriteU16(c.S0 + 130u, (ushort)c.V1);
                c.V0 = 40u;
                pm.WriteU16(c.S0 + 130u, (ushort)c.V0);
                c.V0 = 256u;
                pm.WriteU16(c.S0 + 26u, (ushort)c.V0);
                pm.WriteU16(c.S0 + 28u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S0 + 44u);
                c.V1 = 64u;
                pm.WriteU16(c.S0 + 128u, (ushort)c.V1);
                goto L9;
                L3:
                c.V0 = pm.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
                // Shifting left by 16 keeps only the low halfword, so the zero test matches the
                // 16-bit field that was stored.
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    c.V0 = 16u;
                    goto L12;
                }
                c.V0 = 16u;
                pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 14372u);
                c.A0 = 1640u;
                c.RA = 2149050244u;
                Dispatcher.Call(c, m, c.V0);
                goto L8;
                L4:
                c.V1 = pm.ReadU32(c.S0 + 100u);
                c.A0 = 2148007936u;
                c.A0 = c.A0 + 28652u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = pm.ReadU16(c.S0 + 128u);
                c.V1 = c.V1 & 1u;
                if (c.V1 != 0u)
                {
                    c.A1 = c.V0 + c.A0;
                }
                else
                {
                    c.A1 = c.V0 + c.A0;
                    c.V0 = 508u;
                    goto L5;
                }
                c.V0 = pm.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 - 2u;
                L5:
                pm.WriteU16(c.A1 + 38u, (ushort)c.V0);
                // +26 drops by 16 and is clamped to 0 when the signed 16-bit result is zero or
                // negative, and +28 copies it. When +128 reaches 0, +86 is cleared, +128 is
                // reloaded with 32, and the step advances.
                c.V0 = pm.ReadU16(c.S0 + 26u);
                c.V0 = c.V0 - 16u;
                pm.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)(c.V0) <= 0)
                {
                    pm.WriteU16(c.S0 + 26u, (ushort)0);
                }
                c.V0 = pm.ReadU16(c.S0 + 128u);
                c.V1 = pm.ReadU16(c.S0 + 26u);
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    pm.WriteU16(c.S0 + 28u, (ushort)c.V1);
                    goto L12;
                }
                pm.WriteU16(c.S0 + 28u, (ushort)c.V1);
                c.V0 = pm.ReadU16(c.S0 + 44u);
                c.V1 = 32u;
                pm.WriteU16(c.S0 + 86u, (ushort)0);
                pm.WriteU16(c.S0 + 128u, (ushort)c.V1);
                goto L9;
                L6:
                c.V1 = pm.ReadU16(c.S0 + 130u);
                c.V0 = pm.ReadU16(c.S0 + 26u);
                c.V1 = c.V1 + 8u;
                c.V0 = c.V0 + 16u;
                pm.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)(c.V0) >> 16);
                c.V0 = ((int)(c.V0) < (int)(256)) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    pm.WriteU16(c.S0 + 130u, (ushort)c.V1);
                }
                else
                {
                    pm.WriteU16(c.S0 + 130u, (ushort)c.V1);
                    c.V0 = 256u;
                    pm.WriteU16(c.S0 + 26u, (ushort)c.V0);
                }
                c.V1 = (uint)(short)pm.ReadU16(c.S0 + 26u);
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                if ((int)(c.V0) < 0)
                {
                    c.V0 = c.V0 + 255u;
                }
                c.V0 = (uint)((int)(c.V0) >> 8);
                pm.WriteU16(c.S0 + 136u, (ushort)c.V0);
                c.V0 = c.V1 << 3;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                if ((int)(c.V0) < 0)
                {
                    c.V0 = c.V0 + 255u;
                }
                c.V1 = pm.ReadU32(c.S0 + 100u);
                c.V0 = (uint)((int)(c.V0) >> 8);
                pm.WriteU16(c.S0 + 138u, (ushort)c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                // While the first record's byte +42 is 9 or more, it drops by 4 per call, since
                // adding 252 wraps in a byte. All twelve triple bytes then copy it. Starting from
                // 128, as set-up leaves it, it reaches 8 after 30 calls and stays there.
                c.V0 = pm.ReadU8(c.A1 + 42u);
                c.V0 = (c.V0 < (uint)9) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = pm.ReadU8(c.A1 + 42u);
                    c.V0 = c.V0 + 252u;
                    pm.WriteU8(c.A1 + 42u, (byte)c.V0);
                }
                c.V0 = pm.ReadU8(c.A1 + 42u);
                pm.WriteU8(c.A1 + 41u, (byte)c.V0);
                pm.WriteU8(c.A1 + 40u, (byte)c.V0);
                pm.WriteU8(c.A1 + 30u, (byte)c.V0);
                pm.WriteU8(c.A1 + 29u, (byte)c.V0);
                pm.WriteU8(c.A1 + 28u, (byte)c.V0);
                pm.WriteU8(c.A1 + 18u, (byte)c.V0);
                pm.WriteU8(c.A1 + 17u, (byte)c.V0);
                pm.WriteU8(c.A1 + 16u, (byte)c.V0);
                pm.WriteU8(c.A1 + 6u, (byte)c.V0);
                pm.WriteU8(c.A1 + 5u, (byte)c.V0);
                pm.WriteU8(c.A1 + 4u, (byte)c.V0);
                // +134 grows by 4, and +146 gains the new +134, so +146 rises faster each call:
                // with +134 = 273, the first call makes it 277 and adds 277 to +146. When +128
                // reaches 0, it is reloaded with 40 and the step advances.
                c.A0 = pm.ReadU16(c.S0 + 134u);
                c.V0 = pm.ReadU16(c.S0 + 146u);
                c.V1 = pm.ReadU16(c.S0 + 128u);
                c.A0 = c.A0 + 4u;
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 - 1u;
                pm.WriteU16(c.S0 + 128u, (ushort)c.V1);
                c.V1 = c.V1 << 16;
                pm.WriteU16(c.S0 + 134u, (ushort)c.A0);
                if (c.V1 != 0u)
                {
                    pm.WriteU16(c.S0 + 146u, (ushort)c.V0);
                    goto L12;
                }
                pm.WriteU16(c.S0 + 146u, (ushort)c.V0);
                c.V0 = pm.ReadU16(c.S0 + 44u);
                c.V1 = 40u;
                pm.WriteU16(c.S0 + 128u, (ushort)c.V1);
                goto L9;
                L7:
                c.V0 = pm.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                pm.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    c.S1 = 1u;
                    goto L12;
                }
                c.S1 = 1u;
                // L8 reloads the step, while L9 receives it in V0 from the handler. Both store
                // step + 1 and continue to L12.
                L8:
                c.V0 = pm.ReadU16(c.S0 + 44u);
                L9:
                c.V0 = c.V0 + 1u;
                pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L12;
                L10:
                c.At = 2148073472u;
                pm.WriteU32(c.At + 29728u, 0u);
                L11:
                c.A0 = c.S0;
                c.RA = 2149050776u;
                Dispatcher.Call(c, m, 2149047376u);
                goto L13;
            }
            L12:
            c.V1 = pm.ReadU32(c.S0 + 100u);
            c.A0 = pm.ReadU16(c.S0 + 6u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = pm.ReadU8(c.A1 + 42u);
            c.V1 = pm.ReadU16(c.S0 + 2u);
            // Only while the record's byte +42 is 9 or more, bit 3 (8) of its +50 follows bit 0 of
            // the word at 2147745792 − 13928. The value 65527 clears just that bit.
            c.V0 = (c.V0 < (uint)9) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = pm.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.V0 = pm.ReadU16(c.A1 + 50u);
                    c.V0 = c.V0 | 8u;
                }
                else
                {
                    c.V0 = pm.ReadU16(c.A1 + 50u);
                    c.V0 = c.V0 & 65527u;
                }
                pm.WriteU16(c.A1 + 50u, (ushort)c.V0);
            }
            c.V0 = pm.ReadU16(c.S0 + 130u);
            c.V0 = c.V1 - c.V0;
            pm.WriteU16(c.A1 + 32u, (ushort)c.V0);
            pm.WriteU16(c.A1 + 8u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 130u);
            c.V0 = c.V1 + c.V0;
            c.V0 = c.V0 - 1u;
            pm.WriteU16(c.A1 + 44u, (ushort)c.V0);
            pm.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 130u);
            c.V0 = c.A0 - c.V0;
            pm.WriteU16(c.A1 + 22u, (ushort)c.V0);
            pm.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 130u);
            c.V0 = c.A0 + c.V0;
            c.V0 = c.V0 - 1u;
            pm.WriteU16(c.A1 + 46u, (ushort)c.V0);
            pm.WriteU16(c.A1 + 34u, (ushort)c.V0);
            // The linked record gets fixed-size corners from globals, with x taken from 2147942400
            // + 13274. A non-zero halfword at + 13292 gives x+2 to x+9, and zero gives x−6 to x+1,
            // both 7 wide. y runs from the halfword at + 13278 minus 34 to that value minus 27.
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU16(c.V0 + 13292u);
            c.A1 = pm.ReadU32(c.A1);
            if (c.V0 != 0u)
            {
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU16(c.V0 + 13274u);
                c.V1 = c.V0 + 2u;
                c.V0 = c.V0 + 9u;
            }
            else
            {
                c.V0 = 2147942400u;
                c.V0 = pm.ReadU16(c.V0 + 13274u);
                c.V1 = c.V0 - 6u;
                c.V0 = c.V0 + 1u;
            }
            pm.WriteU16(c.A1 + 32u, (ushort)c.V1);
            pm.WriteU16(c.A1 + 8u, (ushort)c.V1);
            pm.WriteU16(c.A1 + 44u, (ushort)c.V0);
            pm.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = 2147942400u;
            c.V0 = pm.ReadU16(c.V0 + 13278u);
            c.V1 = c.V0 - 34u;
            c.V0 = c.V0 - 27u;
            pm.WriteU16(c.A1 + 22u, (ushort)c.V1);
            pm.WriteU16(c.A1 + 10u, (ushort)c.V1);
            pm.WriteU16(c.A1 + 46u, (ushort)c.V0);
            // The linked record's +50 is 8 on a normal call and 0 once L7 has set S1.
            if (c.S1 == 0u)
            {
                pm.WriteU16(c.A1 + 34u, (ushort)c.V0);
            }
            else
            {
                pm.WriteU16(c.A1 + 34u, (ushort)c.V0);
                pm.WriteU16(c.A1 + 50u, (ushort)0);
                goto L13;
            }
            c.V0 = 8u;
            pm.WriteU16(c.A1 + 50u, (ushort)c.V0);
            L13:
            c.RA = pm.ReadU32(c.SP + 24u);
            c.S1 = pm.ReadU32(c.SP + 20u);
            c.S0 = pm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Empty body: it returns at once and changes nothing. The six routines after it are the
        /// same.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w1_058(CpuContext c, IMemory m)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w1_058(CpuContext c, IMemory m)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w1_058(CpuContext c, IMemory m)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w1_058(CpuContext c, IMemory m)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w1_058(CpuContext c, IMemory m)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w1_058(CpuContext c, IMemory m)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w1_058(CpuContext c, IMemory m)
        {
        }
    }
}
