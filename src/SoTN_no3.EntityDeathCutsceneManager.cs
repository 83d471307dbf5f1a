/*
 * Runs one frame of a step machine for the entity record passed in A0. A countdown word at +128 is
 * decremented on every call. A halfword step at +44 below 6 picks a handler through a word table,
 * and steps of 6 or more do nothing further. The handlers wait on bits in a shared flags word at
 * 2149384192+32208, set control words at 2147942400+12020 and +12028, and spawn up to six child
 * entities. They also fade a 52-byte record whose index is kept at entity+100, and advance the
 * step when their part is done. The labels after the first return use S1 as the record and S3 and
 * S0 as inputs. They build, grow, flash and shrink a four-corner shape in such a record and leave
 * through a 48-byte-frame epilogue.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Dispatch.Dispatcher;

namespace Recompiled
{
    public static partial class SoTN_no3
    {
	
        /// <summary>
        /// Takes the entity pointer in A0 and keeps it in S2 for the first group of handlers. All
        /// results are left in the entity, in the 52-byte record and in global words; nothing is
        /// returned in V0 to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDeathCutsceneManager(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Reserves 40 bytes and saves S0–S4 and RA at SP+16..36, which is exactly the layout
            // the epilogue at l4b904 reads back.
            c.SP = c.SP - 40u;
            mem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 32u, c.S4);
            // S4 holds the global address 2147942400+13272. One handler reads a signed halfword at
            // S4+2, and the spawn loop passes S4 as A1.
            c.S4 = 2147942400u;
            c.S4 = c.S4 + 13272u;
            mem.WriteU32(c.SP + 36u, c.RA);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V0 = mem.ReadU32(c.S2 + 128u);
            c.S0 = 2147942400u;
            // S0 holds 2147942400+12420. The first handler stores 252 at S0+64, and the ramp-down
            // handler later stores 0 at the same address.
            c.S0 = c.S0 + 12420u;
            // When the countdown at +128 has reached zero and the step is below 4, a function read
            // through the pointer at 2147745792−14372 is called with 1585, and the countdown
            // restarts at 512.
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 < 4u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 1585u;
                    c.RA = 2149318500u;
                    Call(c, m, c.V0);
                    c.V0 = 512u;
                    mem.WriteU32(c.S2 + 128u, c.V0);
                }
                c.V0 = mem.ReadU32(c.S2 + 128u);
            }
            // The countdown is decremented after any refill, so a refill leaves 511. With step 4
            // or more and a zero countdown, the word wraps to 0xFFFFFFFF.
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 - 1u;
            mem.WriteU32(c.S2 + 128u, c.V0);
            c.V0 = c.V1 < 6u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // Table entries sit at 2149253120+29916+step*4; for example, step 3 reads the word
                // at 2149253120+29928. The fetched address is matched against the labels below,
                // and any other value is handed to Call, after which this method returns at once.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 29916u);
                switch (c.V0)
                {
                    case 2149318560u: goto l4b830;
                    case 2149318644u: goto l4b870;
                    case 2149318744u: goto l4b8ac;
                    case 2149318908u: goto l4b94c;
                    case 2149319140u: goto l4ba1c;
                    case 2149319304u: goto l4baac;
                    case 2149319572u: goto l4bb4c;
                    case 2149319596u: goto l4bb60;
                    case 2149319964u: goto l4bc18;
                    case 2149320008u: goto l4bc6c;
                    case 2149320224u: goto l4bce0;
                    case 2149320460u: goto l4bd3c;
                    case 2149320624u: goto l4bdb8;
                    default: Call(c, m, c.V0); return;
                }

            l4b830:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2768u;
                c.RA = 2149318576u;
                InitializeEntity_no3(c, m);
                c.V0 = 252u;
                mem.WriteU32(c.S0 + 64u, c.V0);
                c.V0 = 8192u;
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12020u, c.V0);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 32208u);
                c.V1 = 1u;
                c.At = 2147745792u;
                mem.WriteU32(c.At - 14152u, 0u);
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12028u, c.V1);
                c.V0 = c.V0 | 256u;
                c.At = 2149384192u;
                mem.WriteU32(c.At + 32208u, c.V0);
                // Jumps straight to the epilogue, skipping the common tail, so +12020 keeps 8192.
                // This path does not change the step.
                goto l4b904;
            l4b870:
                c.V0 = (uint)((short)mem.ReadU16(c.S4 + 2u));
                c.V0 = (int)c.V0 < 52 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    c.At = 2147942400u;
                    mem.WriteU8(c.At + 13584u, (byte)c.V0);
                    c.V0 = 8192u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = 1u;
                    // Going to l4bf00 skips the clearing at l4b9f0, so the 8192 just written
                    // survives into the next frame.
                    goto l4bf00;
                }
                // Once the value reaches 52, clears +12020, sets bit 128 in the flags word and
                // advances the step.
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12020u, 0u);
                c.V1 = mem.ReadU16(c.S2 + 44u);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 32208u);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 | 128u;
                c.At = 2149384192u;
                mem.WriteU32(c.At + 32208u, c.V0);
                mem.WriteU16(c.S2 + 44u, (ushort)c.V1);
                c.V0 = 1u;
                goto l4bf00;
            l4b8ac:
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 32208u);
                c.V0 = c.V0 & 32u;
                if (c.V0 == 0u)
                {
                    c.A0 = 1u;
                }
                else
                {
                    c.A0 = 1u;
                    c.V0 = 2147745792u;
                    // Makes two calls through function pointers: the one at 2147745792−14252 with
                    // A0 = 1, then the one at 2147745792−14372 with A0 = 1698.
                    c.V0 = mem.ReadU32(c.V0 - 14252u);
                    // S3 is the base passed to the search call, and S1 counts spawned children
                    // starting at 0.
                    c.S3 = 2148007936u;
                    c.S3 = c.S3 - 10152u;
                    c.S1 = 0u;
                    c.RA = 2149318792u;
                    Call(c, m, c.V0);
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                    c.A0 = 1698u;
                    c.RA = 2149318812u;
                    Call(c, m, c.V0);
                    c.A0 = c.S3;
                    // Each pass polls interrupts, then calls the fixed address 2149340372 with A0
                    // = S3 and A1 = S3+6016. A zero result ends the loop early, so fewer than six
                    // children may be made.
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = c.S3 + 6016u;
                        c.RA = 2149318824u;
                        Call(c, m, 2149340372u);
                        c.S0 = c.V0;
                        if (c.S0 == 0u)
                        {
                            c.A0 = 89u;
                            goto l4b9d8;
                        }
                        c.A0 = 89u;
                        c.A1 = c.S4;
                        c.A2 = c.S0;
                        c.RA = 2149318848u;
                        // Creates a child of type 89 from the record at S4 into the returned slot.
                        // It then tags the child's +48 halfword with the loop index, so the
                        // children get 0, 1, 2 and so on up to 5.
                        CreateEntityFromEntity_no3(c, m);
                        mem.WriteU16(c.S0 + 48u, (ushort)c.S1);
                        c.S1 = c.S1 + 1u;
                        // Signed compare, so the loop ends right after the child tagged 5 is made.
                        c.V0 = (int)c.S1 < 6 ? 1u : 0u;
                        if (c.V0 == 0u) break;
                        c.A0 = c.S3;
                    }
                    c.A0 = c.S3;
                l4b9d8:
                    c.V0 = 65536u;
                    c.At = 2147942400u;
                    mem.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 44u);
                    c.V1 = 16u;
                    mem.WriteU16(c.S2 + 124u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                }
                c.V0 = 1u;
                goto l4bf00;
            l4b94c:
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 + 32208u);
                c.V0 = c.V0 & 64u;
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                    goto l4b9f0;
                }
                c.V0 = 1u;
                c.V0 = mem.ReadU16(c.S2 + 124u);
                c.V0 = c.V0 - 1u;
                mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
                c.V0 = c.V0 & 65535u;
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto l4b9f0;
                }
                c.V0 = 1u;
                c.A0 = 1u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149318984u;
                Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                // Keeps the low 16 bits as a signed value, so a result of 0xFFFF becomes −1 and
                // matches uint.MaxValue.
                c.S1 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.S1 == c.V0)
                {
                    c.V0 = c.S1 << 1;
                }
                else
                {
                    // Scales the index by 52 through shifts and adds: for index 3, 6, 9, 36, 39
                    // and then 156 is added to the table base 2148007936+28652.
                    c.V0 = c.S1 << 1;
                    c.V0 = c.V0 + c.S1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.A0 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S2 + 52u);
                    c.V1 = 8388608u;
                    // Stores the index at +100 for the later handlers and sets bit 8388608 in the
                    // entity word at +52.
                    mem.WriteU32(c.S2 + 100u, c.S1);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S2 + 52u, c.V0);
                    c.V0 = 255u;
                    // Initialises the record: bytes +12 and +13 are set to 255, +38 to 80 and +50
                    // to 53, while +8, +10, +4, +5 and +6 are set to zero so the ramp below starts
                    // at 0.
                    mem.WriteU8(c.A0 + 12u, (byte)c.V0);
                    mem.WriteU8(c.A0 + 13u, (byte)c.V0);
                    c.V0 = 80u;
                    mem.WriteU16(c.A0 + 38u, (ushort)c.V0);
                    c.V0 = 53u;
                    mem.WriteU16(c.A0 + 8u, (ushort)0u);
                    mem.WriteU16(c.A0 + 10u, (ushort)0u);
                    mem.WriteU8(c.A0 + 5u, (byte)0u);
                    mem.WriteU8(c.A0 + 6u, (byte)0u);
                    mem.WriteU8(c.A0 + 4u, (byte)0u);
                    mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 44u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                    goto l4cd84;
                }
                // When the lookup returned −1, the counter is raised from 0 back to 1, so the next
                // frame decrements it to zero and retries the lookup.
                c.V0 = mem.ReadU16(c.S2 + 124u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 124u, (ushort)c.V0);
                goto l4cd84;
            l4ba1c:
                c.V1 = mem.ReadU32(c.S2 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = mem.ReadU8(c.A0 + 6u);
                c.V0 = c.V0 + 8u;
                mem.WriteU8(c.A0 + 4u, (byte)c.V0);
                c.V1 = mem.ReadU8(c.A0 + 4u);
                mem.WriteU8(c.A0 + 6u, (byte)c.V0);
                // The test reads the stored byte, so it sees the value after the 8-bit wrap.
                // Starting from 0, the bytes pass 8, 16 and so on and reach 240 on the 30th frame.
                c.V1 = c.V1 < 240u ? 1u : 0u;
                if (c.V1 != 0u)
                {
                    mem.WriteU8(c.A0 + 5u, (byte)c.V0);
                    goto l4cd84;
                }
                mem.WriteU8(c.A0 + 5u, (byte)c.V0);
                // At 240 or more, advances the step and calls DestroyEntity_no3 on the record at
                // 2148007936−13160. It then sets bit 1 in the word at 2147942400+12532.
                c.V0 = mem.ReadU16(c.S2 + 44u);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 13160u;
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
                c.RA = 2149319240u;
                DestroyEntity_no3(c, m);
                c.A0 = 161u;
                c.A1 = 2147942400u;
                c.A1 = c.A1 + 12532u;
                c.S0 = 2147745792u;
                c.S0 = c.S0 - 14372u;
                c.V0 = mem.ReadU32(c.A1);
                c.V1 = mem.ReadU32(c.S0);
                c.V0 = c.V0 | 1u;
                mem.WriteU32(c.A1, c.V0);
                c.RA = 2149319280u;
                // Calls the function at 2147745792−14372 twice, first with 161 and then with 783.
                // The pointer is reread through S0 before the second call.
                Call(c, m, c.V1);
                c.V0 = mem.ReadU32(c.S0);
                c.A0 = 783u;
                c.RA = 2149319296u;
                Call(c, m, c.V0);
                c.V0 = 1u;
                goto l4b9f0;
            l4baac:
                c.V1 = mem.ReadU32(c.S2 + 100u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = mem.ReadU8(c.A0 + 6u);
                c.V0 = c.V0 - 8u;
                mem.WriteU8(c.A0 + 4u, (byte)c.V0);
                c.V1 = mem.ReadU8(c.A0 + 4u);
                mem.WriteU8(c.A0 + 6u, (byte)c.V0);
                // Only an exact zero ends this step; any other byte value keeps the ramp going.
                if (c.V1 != 0u)
                {
                    mem.WriteU8(c.A0 + 5u, (byte)c.V0);
                }
                else
                {
                    mem.WriteU8(c.A0 + 5u, (byte)c.V0);
                    // Destroys this entity, then writes 0 at S0+64 (S0 still holds the address set
                    // at entry) and 1 at 2147745792−14152. Next, the record at 2148007936−16168 is
                    // passed to DestroyEntity_no3 and then to CreateEntityFromCurrentEntity_no3
                    // with type 23. The step is not advanced.
                    c.A0 = c.S2;
                    c.RA = 2149319384u;
                    DestroyEntity_no3(c, m);
                    c.S4 = 2148007936u;
                    c.S4 = c.S4 - 16168u;
                    c.V0 = 1u;
                    mem.WriteU32(c.S0 + 64u, 0u);
                    c.At = 2147745792u;
                    mem.WriteU32(c.At - 14152u, c.V0);
                    c.A0 = c.S4;
                    c.RA = 2149319416u;
                    DestroyEntity_no3(c, m);
                    c.A0 = 23u;
                    c.A1 = c.S4;
                    c.RA = 2149319428u;
                    CreateEntityFromCurrentEntity_no3(c, m);
                }
            l4cd84:
                c.V0 = 1u;
            l4b9f0:
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12020u, 0u);
            l4bf00:
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12028u, c.V0);
            }
        l4b904:
            c.RA = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
            return;
        l4bb4c:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2816u;
            c.RA = 2149319588u;
            InitializeEntity_no3(c, m);
            goto l4bf38;
        l4bb60:
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149319620u;
            Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S2 == c.V0)
            {
                c.V1 = 8388608u;
                goto l4bf38;
            }
            c.V1 = 8388608u;
            // Sets bit 8388608 in S1+52 and stores the index at S1+100, as the first group does
            // for S2.
            c.V0 = mem.ReadU32(c.S1 + 52u);
            mem.WriteU32(c.S1 + 100u, c.S2);
            c.V0 = c.V0 | c.V1;
            c.V1 = c.S0 & 65535u;
            mem.WriteU32(c.S1 + 52u, c.V0);
            // The low 16 bits of S0 choose the source. Values below 169 index 52-byte entries of
            // the table at 2147745792−14288 and read halfwords +44 and +46. Other values subtract
            // 169 and index 32-byte entries of the table at 2147745792−14284, reading +24 and +26;
            // for example, S0 = 170 reads entry 1 at offset 32.
            c.V0 = c.V1 < 169u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 1;
            }
            else
            {
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792u;
                c.V1 = mem.ReadU32(c.V1 - 14288u);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16(c.V0 + 44u);
                c.A1 = mem.ReadU16(c.V0 + 46u);
                goto l4becc;
            }
            c.S0 = c.S0 - 169u;
            c.V0 = c.S0 & 65535u;
            c.V1 = 2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14284u);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 24u);
            c.A1 = mem.ReadU16(c.V0 + 26u);
        l4becc:
            c.V0 = 2147745792u;
            // Passes the two halfwords and S3 to the function at 2147745792−14292.
            c.V0 = mem.ReadU32(c.V0 - 14292u);
            c.A2 = c.S3;
            c.RA = 2149319768u;
            Call(c, m, c.V0);
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S3;
            // Derives four bytes from S3. For S3 = 9: bits 0–2 give 1, so 16|1 = 17 and 16|15 =
            // 31. Bits 3–4 give 8, doubled to 16, so 16|129 = 145 and 16|143 = 159.
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            c.V0 = 26u;
            // Fills the record: four three-byte groups at +4, +16, +28 and +40 are set to 128, and
            // +14 gets S3+464. The derived bytes go in pairs to +12/+36, +24/+48, +13/+25 and
            // +37/+49, and then the step advances.
            mem.WriteU16(c.A3 + 26u, (ushort)c.V0);
            c.V0 = c.S3 + 464u;
            mem.WriteU16(c.A3 + 14u, (ushort)c.V0);
            c.V0 = 128u;
            mem.WriteU8(c.A3 + 42u, (byte)c.V0);
            mem.WriteU8(c.A3 + 30u, (byte)c.V0);
            mem.WriteU8(c.A3 + 18u, (byte)c.V0);
            mem.WriteU8(c.A3 + 6u, (byte)c.V0);
            mem.WriteU8(c.A3 + 41u, (byte)c.V0);
            mem.WriteU8(c.A3 + 29u, (byte)c.V0);
            mem.WriteU8(c.A3 + 17u, (byte)c.V0);
            mem.WriteU8(c.A3 + 5u, (byte)c.V0);
            mem.WriteU8(c.A3 + 40u, (byte)c.V0);
            mem.WriteU8(c.A3 + 28u, (byte)c.V0);
            mem.WriteU8(c.A3 + 16u, (byte)c.V0);
            mem.WriteU8(c.A3 + 4u, (byte)c.V0);
            c.V0 = 128u;
            mem.WriteU16(c.A3 + 38u, (ushort)c.V0);
            c.V0 = 8u;
            mem.WriteU8(c.A3 + 36u, (byte)c.A1);
            mem.WriteU8(c.A3 + 12u, (byte)c.A1);
            mem.WriteU8(c.A3 + 48u, (byte)c.A0);
            mem.WriteU8(c.A3 + 24u, (byte)c.A0);
            mem.WriteU8(c.A3 + 25u, (byte)c.A2);
            mem.WriteU8(c.A3 + 13u, (byte)c.A2);
            mem.WriteU8(c.A3 + 49u, (byte)c.V1);
            mem.WriteU8(c.A3 + 37u, (byte)c.V1);
            mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto l4bf30;
        l4bc18:
            c.V0 = c.S3 << 2;
            // Reads a pair of signed halfwords for index S3 from the table at 2149056512+6892,
            // which has 4 bytes per entry. It passes them to UnkEntityFunc0_no3, and l4bdf8 then
            // sets the counter to 16 and advances the step.
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = (uint)((short)mem.ReadU16(c.At + 6892u));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A1 = (uint)((short)mem.ReadU16(c.At + 6894u));
            c.RA = 2149320000u;
            UnkEntityFunc0_no3(c, m);
            goto l4bdf8;
        l4bc6c:
            c.S0 = mem.ReadU16(c.S1 + 124u);
            c.S0 = c.S0 - 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)c.S0);
            c.RA = 2149320028u;
            MoveEntity_no3(c, m);
            c.S0 = c.S0 & 65535u;
            c.V0 = 16u;
            c.V0 = c.V0 - c.S0;
            // The half-size h is 7*(16−counter)/16. Adding 15 makes the shift round toward zero if
            // the product is negative. For example, counter 15 gives 7 and h = 0, counter 8 gives
            // 56 and h = 3, and counter 0 gives 112 and h = 7.
            c.V1 = c.V0 << 3;
            c.A0 = c.V1 - c.V0;
            if ((int)c.A0 < 0)
            {
                c.A0 = c.A0 + 15u;
            }
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            // With x and y read from S1+2 and S1+6, the corners go as follows: +8 and +32 get x−h,
            // +20 and +44 get x+h, +10 and +22 get y−h, and +34 and +46 get y+h. +50 is set to 6.
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = (uint)((int)c.A0 >> 4);
            c.V0 = c.V0 - c.V1;
            mem.WriteU16(c.A3 + 32u, (ushort)c.V0);
            mem.WriteU16(c.A3 + 8u, (ushort)c.V0);
            c.A1 = mem.ReadU16(c.S1 + 6u);
            c.V0 = 6u;
            mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A3 + 8u);
            c.A1 = c.A1 - c.V1;
            c.V1 = c.V1 & 65535u;
            c.V1 = c.V1 << 1;
            mem.WriteU16(c.A3 + 10u, (ushort)c.A1);
            c.A0 = mem.ReadU16(c.A3 + 10u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.A3 + 22u, (ushort)c.A1);
            mem.WriteU16(c.A3 + 44u, (ushort)c.V0);
            mem.WriteU16(c.A3 + 20u, (ushort)c.V0);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.A3 + 46u, (ushort)c.A0);
            if (c.S0 != 0u)
            {
                mem.WriteU16(c.A3 + 34u, (ushort)c.A0);
                goto l4bf38;
            }
            mem.WriteU16(c.A3 + 34u, (ushort)c.A0);
            // When the counter reaches zero, advances the step and reloads the counter from the
            // halfword table at 2149056512+6880 indexed by S3.
            c.V0 = c.S3 << 1;
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU16(c.At + 6880u);
            c.V1 = c.V1 + 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 44u, (ushort)c.V1);
            goto l4bf38;
        l4bce0:
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0u)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14372u);
                c.A0 = 1954u;
                c.RA = 2149320276u;
                Call(c, m, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            }
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S1 + 124u);
            // Bit 2 of the counter picks the colour bytes, so the choice changes every two frames.
            // Counter 7 or 6 writes 192 to +4, +16, +28 and +40 and 64 to the other eight bytes,
            // while counter 5 or 4 writes 128 to all twelve.
            c.V1 = c.V1 & 2u;
            if (c.V1 == 0u)
            {
                c.A3 = c.V0 + c.A0;
            }
            else
            {
                c.A3 = c.V0 + c.A0;
                c.V0 = 192u;
                mem.WriteU8(c.A3 + 40u, (byte)c.V0);
                mem.WriteU8(c.A3 + 28u, (byte)c.V0);
                mem.WriteU8(c.A3 + 16u, (byte)c.V0);
                mem.WriteU8(c.A3 + 4u, (byte)c.V0);
                c.V0 = 64u;
                mem.WriteU8(c.A3 + 42u, (byte)c.V0);
                mem.WriteU8(c.A3 + 30u, (byte)c.V0);
                mem.WriteU8(c.A3 + 18u, (byte)c.V0);
                mem.WriteU8(c.A3 + 6u, (byte)c.V0);
                mem.WriteU8(c.A3 + 41u, (byte)c.V0);
                mem.WriteU8(c.A3 + 29u, (byte)c.V0);
                mem.WriteU8(c.A3 + 17u, (byte)c.V0);
                mem.WriteU8(c.A3 + 5u, (byte)c.V0);
                goto l4bf38;
            }
            c.V0 = 128u;
            mem.WriteU8(c.A3 + 42u, (byte)c.V0);
            mem.WriteU8(c.A3 + 30u, (byte)c.V0);
            mem.WriteU8(c.A3 + 18u, (byte)c.V0);
            mem.WriteU8(c.A3 + 6u, (byte)c.V0);
            mem.WriteU8(c.A3 + 41u, (byte)c.V0);
            mem.WriteU8(c.A3 + 29u, (byte)c.V0);
            mem.WriteU8(c.A3 + 17u, (byte)c.V0);
            mem.WriteU8(c.A3 + 5u, (byte)c.V0);
            mem.WriteU8(c.A3 + 40u, (byte)c.V0);
            mem.WriteU8(c.A3 + 28u, (byte)c.V0);
            mem.WriteU8(c.A3 + 16u, (byte)c.V0);
            mem.WriteU8(c.A3 + 4u, (byte)c.V0);
            goto l4bf38;
        l4bd3c:
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            // Moves the y values at +22 and +10 up by 32 each frame.
            c.V0 = mem.ReadU16(c.A3 + 22u);
            c.V0 = c.V0 - 32u;
            mem.WriteU16(c.A3 + 22u, (ushort)c.V0);
            mem.WriteU16(c.A3 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 < 2u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                // While the counter is at least 2, +8 takes the old +32, which then gains 1, and
                // +20 takes the old +44, which then loses 1.
                c.V1 = mem.ReadU16(c.A3 + 32u);
                c.A0 = mem.ReadU16(c.A3 + 44u);
                c.V0 = c.V1 + 1u;
                mem.WriteU16(c.A3 + 32u, (ushort)c.V0);
                c.V0 = c.A0 - 1u;
                mem.WriteU16(c.A3 + 8u, (ushort)c.V1);
                mem.WriteU16(c.A3 + 44u, (ushort)c.V0);
                mem.WriteU16(c.A3 + 20u, (ushort)c.A0);
            }
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0u) goto l4bf38;
        l4bdf8:
            c.V0 = mem.ReadU16(c.S1 + 44u);
            c.V1 = 16u;
            mem.WriteU16(c.S1 + 124u, (ushort)c.V1);
            c.V0 = c.V0 + 1u;
        l4bf30:
            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto l4bf38;
        l4bdb8:
            c.V1 = mem.ReadU32(c.S1 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = mem.ReadU16(c.A3 + 46u);
            c.V0 = c.V0 - 16u;
            mem.WriteU16(c.A3 + 46u, (ushort)c.V0);
            mem.WriteU16(c.A3 + 34u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
            c.V0 = c.V0 & 65535u;
            if (c.V0 != 0u)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = mem.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.A0 + 44u, (ushort)c.V0);
                c.RA = 2149320732u;
                DestroyEntity_no3(c, m);
            }
        l4bf38:
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 48u;
        }
    }
}
