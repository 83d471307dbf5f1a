/*
 * Per-frame handlers for three kinds of entity, each given the entity's base address in A0 and
 * working on a register context and emulated memory. The first two branch on the step halfword at
 * entity+44. Step 0 asks a function pointer for an index, initializes the entity and stores that
 * index at +100. Step 1 runs the per-frame update, and any other step returns at once. The index
 * at +100 links the entity to 52-byte records in a shared array. The third handler initializes
 * from a 20-byte table row chosen by entity+48, then hands the row's last word and the entity to
 * 2149231544, the same routine the first handler calls.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo2
    {
        /// <summary>
        /// Steps an entity whose motion comes from values at +124/+126/+128. Step 1 also writes a
        /// position-derived layout into its linked record. The entity pointer stays in S1
        /// throughout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntitySoulStealOrb(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            // Reserves a 32-byte frame and saves S1, RA and S0 at +20, +24 and +16. Every exit
            // ends at label_3, which restores them from the same slots.
            c.SP = (uint)(c.SP - 32);
            mem.WriteU32((uint)(c.SP + 20), c.S1);
            // S1 keeps the entity pointer because A0 is reused as an argument for each call.
            c.S1 = c.A0;
            mem.WriteU32((uint)(c.SP + 24), c.RA);
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            // Step 0 falls into initialization. Step 1 jumps to label_0 with V1 = 16 as the target
            // for the counter at +130. Any other step goes to label_3.
            c.V1 = mem.ReadU16((uint)(c.S1 + 44));
            if ((uint)c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if ((uint)c.V1 == c.V0)
                {
                    // The 16 loaded here is what label_0 compares the incremented counter against.
                    c.V1 = 16;
                    goto label_0;
                }
                c.V1 = 16;
                goto label_3;
            }
            // Calls the function pointer stored at 2147745792-14408 with A0=4 and A1=1. The shift
            // pair sign-extends the low 16 bits, so a returned 0xFFFF becomes -1.
            c.A0 = 4;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14408));
            c.A1 = 1;
            c.RA = 2149259992;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.S0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            // No index (-1) skips initialization and goes to label_1, which calls 2149231240 with
            // the entity and returns.
            if (c.S0 == c.V0)
            {
                goto label_1;
            }
            // The A0 address passed to BO2_InitializeEntity is the same one that the second
            // handler uses.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 1220);
            c.RA = 2149260028;
            BO2_InitializeEntity(c, m);
            c.A0 = c.S1;
            c.A1 = 2147942400;
            c.A1 = (uint)(c.A1 + 13272);
            // Builds index*52 from shifts: ((i*2+i)*4+i)*4, so index 2 gives 104. The array starts
            // at 2148007936+28652, so the halfword set to 8 here is record offset 50. label_2
            // later clears that same halfword.
            c.V0 = (uint)(c.S0 << 1);
            c.V0 = (uint)(c.V0 + c.S0);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.S0);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 8;
            c.At = 2148007936;
            c.At = (uint)(c.At + c.V0);
            mem.WriteU16((uint)(c.At + 28702), (ushort)c.V1);
            // Stores the index at +100, clears +84, and ORs bit 0x800000 (8388608) into the word
            // at +52, keeping its other bits.
            c.V0 = mem.ReadU32((uint)(c.S1 + 52));
            c.V1 = 8388608;
            mem.WriteU32((uint)(c.S1 + 100), c.S0);
            mem.WriteU16((uint)(c.S1 + 84), 0);
            c.V0 = (uint)(c.V0 | c.V1);
            mem.WriteU32((uint)(c.S1 + 52), c.V0);
            c.RA = 2149260104;
            // A0 still holds the entity and A1 holds 2147942400+13272. The result in S0 becomes
            // the base for +124.
            Dispatcher.Call(c, m, 2149234152);
            c.S0 = c.V0;
            // A2 = (signed +6 < 113). If signed +2 is below the halfword at 2147942400+13274, the
            // flag is A2; otherwise it is A2 inverted. For example, +2 below that value with +6 =
            // 100 gives flag 1.
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 + 6));
            c.A0 = 2147942400;
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.A0 + 13274));
            c.A2 = (uint)(((int)c.V1 < 113) ? 1 : 0);
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S1 + 2));
            c.V1 = (uint)(((int)c.V1 < (int)c.A0) ? 1 : 0);
            if ((uint)c.V1 == 0)
            {
                c.A1 = (uint)(c.A2 ^ 1);
            }
            else
            {
                c.A1 = (uint)(c.A2 ^ 1);
                c.A1 = c.A2;
            }
            c.V0 = (uint)(c.A1 & 65535);
            // Uses Random's low 3 bits to pick one of eight halfwords at 2149056512+5844 (rand 5
            // reads byte offset 10). The halfword is subtracted from S0 when the flag is set and
            // added otherwise.
            if ((uint)c.V0 != 0)
            {
                c.RA = 2149260168;
                Random_bo2(c, m);
                c.V0 = (uint)(c.V0 & 7);
                c.V0 = (uint)(c.V0 << 1);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                c.V0 = mem.ReadU16((uint)(c.At + 5844));
                c.V0 = (uint)(c.S0 - c.V0);
            }
            else
            {
                c.RA = 2149260204;
                Random_bo2(c, m);
                c.V0 = (uint)(c.V0 & 7);
                c.V0 = (uint)(c.V0 << 1);
                c.At = 2149056512;
                c.At = (uint)(c.At + c.V0);
                c.V0 = mem.ReadU16((uint)(c.At + 5844));
                c.V0 = (uint)(c.V0 + c.S0);
            }
            // Seeds the step-1 values: +124 from the choice above, +128 = 1024, +126 = 0. It also
            // clears +60.
            mem.WriteU16((uint)(c.S1 + 124), (ushort)c.V0);
            c.V0 = 1024;
            mem.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
            mem.WriteU16((uint)(c.S1 + 126), 0);
            mem.WriteU16((uint)(c.S1 + 60), 0);
            goto label_3;
        // Step 1. The counter at +130 is compared sign-extended with 16, so +60 is set to 1 only
        // on the pass where it reaches exactly 16.
        label_0:
            c.V0 = mem.ReadU16((uint)(c.S1 + 130));
            c.V0 = (uint)(c.V0 + 1);
            mem.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((uint)c.V0 != c.V1)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                mem.WriteU16((uint)(c.S1 + 60), (ushort)c.V0);
            }
            // A nonzero byte at +72 ends the entity's update here. The halfword at
            // 2147942400+12150 is set to 1, and the one after it to 8, only if the first was 0.
            // Control then falls into label_1.
            c.V0 = mem.ReadU8((uint)(c.S1 + 72));
            if ((uint)c.V0 == 0)
            {
                goto label_2;
            }
            c.V1 = 2147942400;
            c.V1 = (uint)(c.V1 + 12150);
            c.V0 = mem.ReadU16((uint)c.V1);
            if ((uint)c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                mem.WriteU16((uint)c.V1, (ushort)c.V0);
                c.V0 = 8;
                c.At = 2147942400;
                mem.WriteU16((uint)(c.At + 12152), (ushort)c.V0);
            }
        label_1:
            c.A0 = c.S1;
            c.RA = 2149260356;
            Dispatcher.Call(c, m, 2149231240);
            goto label_3;
        // While signed +26 is below 256, adds 16 to +28 and writes the sum to both +28 and +26.
        // For example, +28 = 240 makes both 256, which stops further growth.
        label_2:
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.S1 + 26));
            c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0);
            if ((uint)c.V0 != 0)
            {
                c.V0 = mem.ReadU16((uint)(c.S1 + 28));
                c.V0 = (uint)(c.V0 + 16);
                mem.WriteU16((uint)(c.S1 + 28), (ushort)c.V0);
                mem.WriteU16((uint)(c.S1 + 26), (ushort)c.V0);
            }
            // +126 climbs by 2 up to 512 and +128 climbs by 4 up to 2048. From the init values 0
            // and 1024, both stop after 256 frames.
            c.V0 = mem.ReadU16((uint)(c.S1 + 126));
            c.V0 = (uint)((c.V0 < 512) ? 1 : 0);
            if ((uint)c.V0 != 0)
            {
                c.V0 = mem.ReadU16((uint)(c.S1 + 126));
                c.V0 = (uint)(c.V0 + 2);
                mem.WriteU16((uint)(c.S1 + 126), (ushort)c.V0);
            }
            c.V0 = mem.ReadU16((uint)(c.S1 + 128));
            c.V0 = (uint)((c.V0 < 2048) ? 1 : 0);
            if ((uint)c.V0 != 0)
            {
                c.V0 = mem.ReadU16((uint)(c.S1 + 128));
                c.V0 = (uint)(c.V0 + 4);
                mem.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
            }
            // Repeats the init call with the same arguments. Its low 16 bits, together with +126
            // and +124, go to 2149234280. That result replaces +124 and, with +128 as A1, is
            // passed to BO2_UnkEntityFunc0.
            c.A1 = 2147942400;
            c.A1 = (uint)(c.A1 + 13272);
            c.A0 = c.S1;
            c.RA = 2149260492;
            Dispatcher.Call(c, m, 2149234152);
            c.A0 = mem.ReadU16((uint)(c.S1 + 126));
            c.A1 = mem.ReadU16((uint)(c.S1 + 124));
            c.A2 = (uint)(c.V0 & 65535);
            c.RA = 2149260508;
            Dispatcher.Call(c, m, 2149234280);
            c.A1 = mem.ReadU16((uint)(c.S1 + 128));
            c.A0 = (uint)(c.V0 & 65535);
            mem.WriteU16((uint)(c.S1 + 124), (ushort)c.V0);
            c.RA = 2149260524;
            BO2_UnkEntityFunc0(c, m);
            c.A0 = c.S1;
            c.RA = 2149260532;
            func_801AAE3C(c, m);
            // S0 points at this entity's 52-byte record, found from the index at +100. The call to
            // 2149231544 receives A0 = 2149056512+5956 and A1 = entity.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 5956);
            c.V1 = mem.ReadU32((uint)(c.S1 + 100));
            c.A1 = c.S1;
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 2148007936;
            c.V1 = (uint)(c.V1 + 28652);
            c.S0 = (uint)(c.V0 + c.V1);
            c.RA = 2149260584;
            Dispatcher.Call(c, m, 2149231544);
            // Sets record +26 to 24 and record +14 to 404.
            c.V0 = 24;
            mem.WriteU16((uint)(c.S0 + 26), (ushort)c.V0);
            c.V0 = 404;
            mem.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
            // Chooses a row of eight halfwords at 2149056512+5860, where the row number is +86
            // minus 1. For example, +86 = 3 gives (24-8)*2 = 32 bytes, the third row. With +86 =
            // 0, the masked value is 65528.
            c.V0 = mem.ReadU16((uint)(c.S1 + 86));
            c.V1 = 2149056512;
            c.V1 = (uint)(c.V1 + 5860);
            c.V0 = (uint)(c.V0 << 3);
            c.V0 = (uint)(c.V0 - 8);
            c.V0 = (uint)(c.V0 & 65535);
            c.V0 = (uint)(c.V0 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            // Record +8/+32 = entity+2 + row[0] and +10/+22 = entity+6 + row[1]. +20/+44 add
            // row[2] to that +8 value, and +34/+46 add row[3] to the +10 value.
            c.V1 = mem.ReadU16((uint)(c.S1 + 2));
            c.A0 = mem.ReadU16((uint)c.V0);
            c.V0 = (uint)(c.V0 + 2);
            c.V1 = (uint)(c.V1 + c.A0);
            mem.WriteU16((uint)(c.S0 + 32), (ushort)c.V1);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V1);
            c.V1 = mem.ReadU16((uint)(c.S1 + 6));
            c.A0 = mem.ReadU16((uint)c.V0);
            c.V0 = (uint)(c.V0 + 2);
            c.V1 = (uint)(c.V1 + c.A0);
            mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V1);
            mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V1);
            c.V1 = mem.ReadU16((uint)(c.S0 + 8));
            c.A0 = mem.ReadU16((uint)c.V0);
            c.V0 = (uint)(c.V0 + 2);
            c.V1 = (uint)(c.V1 + c.A0);
            mem.WriteU16((uint)(c.S0 + 44), (ushort)c.V1);
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V1);
            c.V1 = mem.ReadU16((uint)(c.S0 + 10));
            c.A0 = mem.ReadU16((uint)c.V0);
            c.V0 = (uint)(c.V0 + 2);
            c.V1 = (uint)(c.V1 + c.A0);
            mem.WriteU16((uint)(c.S0 + 46), (ushort)c.V1);
            mem.WriteU16((uint)(c.S0 + 34), (ushort)c.V1);
            // Copies the first byte of each of row[4..7], stepping 2 bytes, into the byte pairs
            // (+12,+36), (+13,+25), (+24,+48) and (+37,+49).
            c.V1 = mem.ReadU8((uint)c.V0);
            c.V0 = (uint)(c.V0 + 2);
            mem.WriteU8((uint)(c.S0 + 36), (byte)c.V1);
            mem.WriteU8((uint)(c.S0 + 12), (byte)c.V1);
            c.V1 = mem.ReadU8((uint)c.V0);
            c.V0 = (uint)(c.V0 + 2);
            mem.WriteU8((uint)(c.S0 + 25), (byte)c.V1);
            mem.WriteU8((uint)(c.S0 + 13), (byte)c.V1);
            c.V1 = mem.ReadU8((uint)c.V0);
            mem.WriteU8((uint)(c.S0 + 48), (byte)c.V1);
            mem.WriteU8((uint)(c.S0 + 24), (byte)c.V1);
            c.V0 = mem.ReadU8((uint)(c.V0 + 2));
            mem.WriteU8((uint)(c.S0 + 49), (byte)c.V0);
            mem.WriteU8((uint)(c.S0 + 37), (byte)c.V0);
            // Record +38 takes entity+36. The offset-50 halfword that init set to 8 is cleared
            // here.
            c.V0 = mem.ReadU16((uint)(c.S1 + 36));
            mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 50), 0);
        // Shared exit: restores RA, S1 and S0 and releases the 32-byte frame.
        label_3:
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 32);
        }

        /// <summary>
        /// Step 0 fills twelve consecutive 52-byte records with jittered start points and
        /// spread-out velocities, and gives the entity a lifetime at +124. Step 1 counts that
        /// lifetime down, may move the entity and adjust a few globals, and then integrates all
        /// twelve records.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO2_EntityEnemyBlood(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            // Reserves a 40-byte frame saving S0-S4 and RA. Every path ends at label_6, which
            // restores them.
            c.SP = (uint)(c.SP - 40);
            mem.WriteU32((uint)(c.SP + 20), c.S1);
            c.S1 = c.A0;
            mem.WriteU32((uint)(c.SP + 36), c.RA);
            mem.WriteU32((uint)(c.SP + 32), c.S4);
            mem.WriteU32((uint)(c.SP + 28), c.S3);
            mem.WriteU32((uint)(c.SP + 24), c.S2);
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            // Step 0 falls into setup, step 1 goes to label_2, and any other step goes to label_6.
            c.V1 = mem.ReadU16((uint)(c.S1 + 44));
            if ((uint)c.V1 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if ((uint)c.V1 != c.V0)
                {
                    goto label_6;
                }
                goto label_2;
            }
            // Calls the function pointer at 2147745792-14368 with A0=17 and A1=12, then
            // sign-extends the low 16 bits. A result of -1 goes to label_3, which calls 2149231240
            // and returns.
            c.A0 = 17;
            c.V0 = 2147745792;
            c.V0 = mem.ReadU32((uint)(c.V0 - 14368));
            c.A1 = 12;
            c.RA = 2149260920;
            Dispatcher.Call(c, m, (uint)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295;
            if (c.S2 == c.V0)
            {
                goto label_3;
            }
            // S3 = 768 is an angle offset that drops by 64 for each record.
            c.A0 = 2149056512;
            c.A0 = (uint)(c.A0 + 1220);
            c.S3 = 768;
            c.RA = 2149260956;
            BO2_InitializeEntity(c, m);
            // S0 = 2148007936+28702 + index*52, which is offset 50 of the first record. The
            // negative offsets in the loop are therefore relative to that point; for example,
            // S0-42 is record +8. S2 = 12 counts the records.
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 + 28702);
            c.V0 = (uint)(c.S2 << 1);
            c.V0 = (uint)(c.V0 + c.S2);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.S2);
            mem.WriteU32((uint)(c.S1 + 100), c.S2);
            c.S2 = 12;
            c.V0 = (uint)(c.V0 << 2);
            c.S0 = (uint)(c.V0 + c.A0);
            // S4 (entity+48) selects the direction. Init sets +60 = 1, +124 = 48 step-1 frames,
            // byte +71 = 8, +36 = 192, and ORs 0x800000 into +52.
            c.S4 = mem.ReadU16((uint)(c.S1 + 48));
            c.V0 = 1;
            mem.WriteU16((uint)(c.S1 + 60), (ushort)c.V0);
            c.V0 = 48;
            mem.WriteU16((uint)(c.S1 + 124), (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU8((uint)(c.S1 + 71), (byte)c.V0);
            c.V0 = 192;
            mem.WriteU16((uint)(c.S1 + 36), (ushort)c.V0);
            c.V0 = mem.ReadU32((uint)(c.S1 + 52));
            c.V1 = 8388608;
            mem.WriteU16((uint)(c.S1 + 84), 0);
            mem.WriteU8((uint)(c.S1 + 70), 0);
            c.V0 = (uint)(c.V0 | c.V1);
            mem.WriteU32((uint)(c.S1 + 52), c.V0);
            while (true)
            {
                Interrupts.Poll(c, m);
                // Record +8 = entity+2 + (rand&7) - 5, which ranges from -5 to +2. Record +10 is
                // built the same way from entity+6. The words at +16 and +20 are zeroed, and bytes
                // +12 and +13 are set to 4.
                c.RA = 2149261064;
                Random_bo2(c, m);
                c.V0 = (uint)(c.V0 & 7);
                c.V1 = mem.ReadU16((uint)(c.S1 + 2));
                c.V0 = (uint)(c.V0 - 5);
                c.V1 = (uint)(c.V1 + c.V0);
                mem.WriteU16((uint)(c.S0 - 42), (ushort)c.V1);
                c.RA = 2149261088;
                Random_bo2(c, m);
                c.V1 = 4;
                c.V0 = (uint)(c.V0 & 7);
                c.A0 = mem.ReadU16((uint)(c.S1 + 6));
                c.V0 = (uint)(c.V0 - 5);
                mem.WriteU32((uint)(c.S0 - 34), 0);
                mem.WriteU32((uint)(c.S0 - 30), 0);
                mem.WriteU8((uint)(c.S0 - 38), (byte)c.V1);
                mem.WriteU8((uint)(c.S0 - 37), (byte)c.V1);
                c.A0 = (uint)(c.A0 + c.V0);
                // With S4 nonzero, A0 = S3+3264, running from 4032 down to 3328 over the twelve
                // records. Otherwise A0 = 2880-S3, running from 2112 up to 2816. The fresh random
                // value gives A1 = 384 + 16*(rand&15), which is 384 to 624.
                if (c.S4 == 0)
                {
                    mem.WriteU16((uint)(c.S0 - 40), (ushort)c.A0);
                }
                else
                {
                    mem.WriteU16((uint)(c.S0 - 40), (ushort)c.A0);
                    c.RA = 2149261140;
                    Random_bo2(c, m);
                    c.A0 = (uint)(c.S3 + 3264);
                    goto label_0;
                }
                c.RA = 2149261156;
                Random_bo2(c, m);
                c.A0 = 2880;
                c.A0 = (uint)(c.A0 - c.S3);
            label_0:
                c.V0 = (uint)(c.V0 & 15);
                c.V0 = (uint)(c.V0 << 4);
                c.A1 = (uint)(c.V0 + 384);
                c.RA = 2149261180;
                // After BO2_UnkEntityFunc0(A0, A1), the entity words +8 and +12 are copied into
                // record +24 and +28.
                BO2_UnkEntityFunc0(c, m);
                c.V0 = mem.ReadU32((uint)(c.S1 + 8));
                mem.WriteU32((uint)(c.S0 - 26), c.V0);
                c.V0 = mem.ReadU32((uint)(c.S1 + 12));
                c.A0 = mem.ReadU32((uint)(c.S0 - 26));
                // Record +40 = -(+24 / 64), rounded toward zero by adding 63 before the shift when
                // the value is negative. For example, -100 gives -37>>6 = -1, so 1 is stored.
                if ((int)c.A0 >= 0)
                {
                    mem.WriteU32((uint)(c.S0 - 22), c.V0);
                }
                else
                {
                    mem.WriteU32((uint)(c.S0 - 22), c.V0);
                    c.A0 = (uint)(c.A0 + 63);
                }
                // Multiplying by 715827883 and taking HI>>3 minus the sign bit divides +28 by 48,
                // truncated. Record +44 = 3072 minus that quotient. For example, 4800 gives 100,
                // so 2972 is stored.
                c.V0 = 715784192;
                c.V1 = mem.ReadU32((uint)(c.S0 - 22));
                c.V0 = (uint)(c.V0 | 43691);
                ulong prod1 = (ulong)((long)(int)c.V1 * (long)(int)c.V0);
                c.LO = (uint)prod1;
                c.HI = (uint)(prod1 >> 32);
                c.S3 = (uint)(c.S3 - 64);
                c.S2 = (uint)(c.S2 - 1);
                c.V0 = (uint)((int)c.A0 >> 6);
                c.V0 = (uint)(0 - c.V0);
                c.V1 = (uint)((int)c.V1 >> 31);
                mem.WriteU32((uint)(c.S0 - 10), c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 3);
                c.V0 = (uint)(c.V0 - c.V1);
                c.V0 = (uint)(0 - c.V0);
                c.V0 = (uint)(c.V0 + 3072);
                mem.WriteU32((uint)(c.S0 - 6), c.V0);
                c.RA = 2149261284;
                // Record +32 and +34 both get 7 + (rand&7), which is 7 to 14. These are a
                // countdown and its reload value. Other fields set: bytes +4 = 128, +5 = 0, +6 =
                // 16; halfword +50 = 2; +38 = entity+36. The loop then advances 52 bytes, or stops
                // after the twelfth record.
                Random_bo2(c, m);
                c.V0 = (uint)(c.V0 & 7);
                c.V0 = (uint)(c.V0 + 7);
                mem.WriteU16((uint)(c.S0 - 16), (ushort)c.V0);
                mem.WriteU16((uint)(c.S0 - 18), (ushort)c.V0);
                c.V0 = 128;
                mem.WriteU8((uint)(c.S0 - 46), (byte)c.V0);
                c.V0 = 16;
                mem.WriteU8((uint)(c.S0 - 44), (byte)c.V0);
                mem.WriteU8((uint)(c.S0 - 45), 0);
                c.V1 = mem.ReadU16((uint)(c.S1 + 36));
                c.V0 = 2;
                mem.WriteU16((uint)(c.S0), (ushort)c.V0);
                if (c.S2 == 0)
                {
                    mem.WriteU16((uint)(c.S0 - 12), (ushort)c.V1);
                    break;
                }
                mem.WriteU16((uint)(c.S0 - 12), (ushort)c.V1);
                c.S0 = (uint)(c.S0 + 52);
            }
            // Sets opposite signs for the pair: S4 nonzero gives +8 = 81920 and +128 = -512.
            // Otherwise +8 = -81920 and +128 = 512. +12 is cleared.
            if (c.S4 == 0)
            {
                c.V0 = 65536;
            }
            else
            {
                c.V0 = 65536;
                c.V0 = (uint)(c.V0 | 16384);
                mem.WriteU32((uint)(c.S1 + 8), c.V0);
                c.V0 = 4294966784;
                goto label_1;
            }
            c.V0 = 4294836224;
            c.V0 = (uint)(c.V0 | 49152);
            mem.WriteU32((uint)(c.S1 + 8), c.V0);
            c.V0 = 512;
        label_1:
            mem.WriteU32((uint)(c.S1 + 128), c.V0);
            mem.WriteU32((uint)(c.S1 + 12), 0);
            goto label_6;
        // Each step-1 frame decrements +124. Reaching 0 (after 48 frames from init) goes to
        // label_3, which calls 2149231240.
        label_2:
            c.V0 = mem.ReadU16((uint)(c.S1 + 124));
            c.V0 = (uint)(c.V0 - 1);
            mem.WriteU16((uint)(c.S1 + 124), (ushort)c.V0);
            c.V0 = (uint)(c.V0 & 65535);
            if ((uint)c.V0 != 0)
            {
                goto label_4;
            }
        label_3:
            c.A0 = c.S1;
            c.RA = 2149261436;
            Dispatcher.Call(c, m, 2149231240);
            goto label_6;
        // This block runs only while +60 is nonzero. If bit 0x2000000 of the word at
        // 2147942400+12076 is clear, it just clears +60.
        label_4:
            c.V0 = mem.ReadU16((uint)(c.S1 + 60));
            if ((uint)c.V0 == 0)
            {
                c.V1 = 33554432;
            }
            else
            {
                c.V1 = 33554432;
                c.V0 = 2147942400;
                c.V0 = mem.ReadU32((uint)(c.V0 + 12076));
                c.V0 = (uint)(c.V0 & c.V1);
                if ((uint)c.V0 == 0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    // Adds +128 to +8, calls func_801AAE3C, and keeps in S0 the 16-bit absolute
                    // change of +2. For example, 100 becoming 96 gives 4.
                    c.V0 = mem.ReadU32((uint)(c.S1 + 8));
                    c.V1 = mem.ReadU32((uint)(c.S1 + 128));
                    c.S0 = mem.ReadU16((uint)(c.S1 + 2));
                    c.V0 = (uint)(c.V0 + c.V1);
                    mem.WriteU32((uint)(c.S1 + 8), c.V0);
                    c.RA = 2149261508;
                    func_801AAE3C(c, m);
                    c.V0 = mem.ReadU16((uint)(c.S1 + 2));
                    c.V1 = (uint)(c.S0 - c.V0);
                    c.V0 = (uint)(c.V1 << 16);
                    if ((int)c.V0 >= 0)
                    {
                        c.S0 = c.V1;
                    }
                    else
                    {
                        c.S0 = c.V1;
                        c.S0 = (uint)(0 - c.V1);
                    }
                    // While +124 is 17 or more, the change accumulates in +126. Byte +70 = +126>>1
                    // and byte +71 = (+126>>2)+8; for example, 40 gives 20 and 18. Below 17, +60
                    // is cleared instead.
                    c.V0 = mem.ReadU16((uint)(c.S1 + 124));
                    c.V0 = (uint)((c.V0 < 17) ? 1 : 0);
                    if ((uint)c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16((uint)(c.S1 + 126));
                        c.V0 = (uint)(c.S0 + c.V0);
                        mem.WriteU16((uint)(c.S1 + 126), (ushort)c.V0);
                        c.V0 = mem.ReadU16((uint)(c.S1 + 126));
                        c.V1 = mem.ReadU16((uint)(c.S1 + 126));
                        c.V0 = (uint)((int)c.V0 >> 1);
                        c.V1 = (uint)((int)c.V1 >> 2);
                        c.V1 = (uint)(c.V1 + 8);
                        mem.WriteU8((uint)(c.S1 + 70), (byte)c.V0);
                        mem.WriteU8((uint)(c.S1 + 71), (byte)c.V1);
                    }
                    else
                    {
                        mem.WriteU16((uint)(c.S1 + 60), 0);
                    }
                    // A zero byte at +72 skips to label_5 and leaves +60 set. Otherwise, a first
                    // hit also calls the pointer at 2147745792-14236 with A0=60 and A1=4; a
                    // nonzero result doubles 8 to 16. The counter word at 2147942400+12080 is
                    // always incremented, and +60 is cleared.
                    c.V0 = mem.ReadU8((uint)(c.S1 + 72));
                    if ((uint)c.V0 == 0)
                    {
                        goto label_5;
                    }
                    c.V1 = 2147942400;
                    c.V1 = (uint)(c.V1 + 12150);
                    c.V0 = mem.ReadU16((uint)c.V1);
                    if ((uint)c.V0 != 0)
                    {
                        c.A0 = 60;
                    }
                    else
                    {
                        c.A0 = 60;
                        c.V0 = 1;
                        mem.WriteU16((uint)c.V1, (ushort)c.V0);
                        c.V1 = 2147745792;
                        c.V1 = mem.ReadU32((uint)(c.V1 - 14236));
                        c.V0 = 8;
                        c.At = 2147942400;
                        mem.WriteU16((uint)(c.At + 12152), (ushort)c.V0);
                        c.A1 = 4;
                        c.RA = 2149261684;
                        Dispatcher.Call(c, m, (uint)c.V1);
                        if ((uint)c.V0 != 0)
                        {
                            c.V0 = 2147942400;
                            c.V0 = mem.ReadU16((uint)(c.V0 + 12152));
                            c.V0 = (uint)(c.V0 << 1);
                            c.At = 2147942400;
                            mem.WriteU16((uint)(c.At + 12152), (ushort)c.V0);
                        }
                    }
                    c.V1 = 2147942400;
                    c.V1 = (uint)(c.V1 + 12080);
                    c.V0 = mem.ReadU32((uint)c.V1);
                    c.V0 = (uint)(c.V0 + 1);
                    mem.WriteU32((uint)c.V1, c.V0);
                }
                mem.WriteU16((uint)(c.S1 + 60), 0);
            }
        // A2 = 2148007936+28684 + index*52, which is record +32. A2-24 is record +8, and each pass
        // moves on by 52.
        label_5:
            c.A0 = 2148007936;
            c.A0 = (uint)(c.A0 + 28684);
            c.V1 = mem.ReadU32((uint)(c.S1 + 100));
            c.S2 = 12;
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.A2 = (uint)(c.V0 + c.A0);
            while (true)
            {
                Interrupts.Poll(c, m);
                // Copies +8/+10 into +18/+22, adds +40/+44 to the steps at +24/+28, then adds
                // those to the words at +16/+20. Because +18 and +22 lie inside those words, the
                // adds change them. +8/+10 are then reloaded from whatever the adds left there.
                c.V0 = mem.ReadU16((uint)(c.A2 - 24));
                c.V1 = mem.ReadU16((uint)(c.A2 - 22));
                c.A0 = mem.ReadU32((uint)(c.A2 + 8));
                c.A1 = mem.ReadU32((uint)(c.A2 + 12));
                mem.WriteU16((uint)(c.A2 - 14), (ushort)c.V0);
                c.V0 = mem.ReadU32((uint)(c.A2 - 8));
                mem.WriteU16((uint)(c.A2 - 10), (ushort)c.V1);
                c.V1 = mem.ReadU32((uint)(c.A2 - 4));
                c.V0 = (uint)(c.V0 + c.A0);
                mem.WriteU32((uint)(c.A2 - 8), c.V0);
                c.V0 = mem.ReadU32((uint)(c.A2 - 16));
                c.A0 = mem.ReadU32((uint)(c.A2 - 8));
                c.V1 = (uint)(c.V1 + c.A1);
                mem.WriteU32((uint)(c.A2 - 4), c.V1);
                c.V1 = mem.ReadU32((uint)(c.A2 - 12));
                c.A1 = mem.ReadU32((uint)(c.A2 - 4));
                c.V0 = (uint)(c.V0 + c.A0);
                mem.WriteU32((uint)(c.A2 - 16), c.V0);
                c.A0 = mem.ReadU16((uint)(c.A2 - 14));
                c.V0 = mem.ReadU16((uint)c.A2);
                c.V1 = (uint)(c.V1 + c.A1);
                mem.WriteU32((uint)(c.A2 - 12), c.V1);
                c.V1 = mem.ReadU16((uint)(c.A2 - 10));
                // When the countdown at +32 hits 0 and byte +12 is nonzero, bytes +12 and +13 drop
                // by 1 (adding 255 is -1 for a byte). The countdown reloads from +34. +8 and +10
                // gain 1 when the new +12 is even: from 4, that happens at 2 and at 0.
                c.V0 = (uint)(c.V0 - 1);
                mem.WriteU16((uint)c.A2, (ushort)c.V0);
                c.V0 = (uint)(c.V0 << 16);
                mem.WriteU16((uint)(c.A2 - 24), (ushort)c.A0);
                if ((uint)c.V0 != 0)
                {
                    mem.WriteU16((uint)(c.A2 - 22), (ushort)c.V1);
                }
                else
                {
                    mem.WriteU16((uint)(c.A2 - 22), (ushort)c.V1);
                    c.V0 = mem.ReadU8((uint)(c.A2 - 20));
                    if ((uint)c.V0 != 0)
                    {
                        c.V0 = mem.ReadU8((uint)(c.A2 - 19));
                        c.V1 = mem.ReadU8((uint)(c.A2 - 20));
                        c.V0 = (uint)(c.V0 - 1);
                        c.V1 = (uint)(c.V1 + 255);
                        mem.WriteU8((uint)(c.A2 - 20), (byte)c.V1);
                        c.V1 = (uint)(c.V1 & 1);
                        if ((uint)c.V1 != 0)
                        {
                            mem.WriteU8((uint)(c.A2 - 19), (byte)c.V0);
                        }
                        else
                        {
                            mem.WriteU8((uint)(c.A2 - 19), (byte)c.V0);
                            c.V0 = mem.ReadU16((uint)(c.A2 - 24));
                            c.V1 = mem.ReadU16((uint)(c.A2 - 22));
                            c.V0 = (uint)(c.V0 + 1);
                            c.V1 = (uint)(c.V1 + 1);
                            mem.WriteU16((uint)(c.A2 - 24), (ushort)c.V0);
                            mem.WriteU16((uint)(c.A2 - 22), (ushort)c.V1);
                        }
                        c.V0 = mem.ReadU16((uint)(c.A2 + 2));
                        mem.WriteU16((uint)c.A2, (ushort)c.V0);
                    }
                }
                c.S2 = (uint)(c.S2 - 1);
                if (c.S2 == 0)
                {
                    break;
                }
                c.A2 = (uint)(c.A2 + 52);
            }
            c.A2 = (uint)(c.A2 + 52);
        // Shared exit restoring RA and S0-S4 and releasing the 40-byte frame.
        label_6:
            c.RA = mem.ReadU32((uint)(c.SP + 36));
            c.S4 = mem.ReadU32((uint)(c.SP + 32));
            c.S3 = mem.ReadU32((uint)(c.SP + 28));
            c.S2 = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 40);
        }

        /// <summary>
        /// Picks a 20-byte row at 2149056512+5992 + (+48)*20; for example, +48 = 3 gives offset 60.
        /// On step 0 the entity is initialized from that row. Both steps then call 2149231544 with
        /// A0 = the row's word at +16 and A1 = entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B22D0_bo2(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            c.SP = (uint)(c.SP - 32);
            mem.WriteU32((uint)(c.SP + 16), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 24), c.RA);
            mem.WriteU32((uint)(c.SP + 20), c.S1);
            c.V1 = mem.ReadU16((uint)(c.S0 + 48));
            c.A0 = mem.ReadU16((uint)(c.S0 + 44));
            c.V0 = (uint)(c.V1 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = 2149056512;
            c.V1 = (uint)(c.V1 + 5992);
            if ((uint)c.A0 != 0)
            {
                c.S1 = (uint)(c.V0 + c.V1);
            }
            else
            {
                // Initializes with A0 = 2149056512+1292. It then copies row halfwords 0, 2, 4 and
                // 6 into +84, +36, +90 and +22, and the bytes at row offsets 8 and 10 into +25 and
                // +24.
                c.S1 = (uint)(c.V0 + c.V1);
                c.A0 = 2149056512;
                c.A0 = (uint)(c.A0 + 1292);
                c.RA = 2149262104;
                BO2_InitializeEntity(c, m);
                c.V0 = mem.ReadU16((uint)c.S1);
                mem.WriteU16((uint)(c.S0 + 84), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(c.S1 + 2));
                mem.WriteU16((uint)(c.S0 + 36), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(c.S1 + 4));
                mem.WriteU16((uint)(c.S0 + 90), (ushort)c.V0);
                c.V0 = mem.ReadU16((uint)(c.S1 + 6));
                mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
                c.V0 = mem.ReadU8((uint)(c.S1 + 8));
                mem.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
                c.V0 = mem.ReadU8((uint)(c.S1 + 10));
                mem.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
                // The row word at +12 replaces entity+52 only when nonzero. A zero keeps whatever
                // initialization put there.
                c.V0 = mem.ReadU32((uint)(c.S1 + 12));
                if ((uint)c.V0 != 0)
                {
                    mem.WriteU32((uint)(c.S0 + 52), c.V0);
                }
                // For +48 of 5 or more, sets +30 to 2048 and ORs 4 into byte +25, after the copy
                // so that the row's bits are kept.
                c.V0 = mem.ReadU16((uint)(c.S0 + 48));
                c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
                if ((uint)c.V0 != 0)
                {
                    c.V1 = 2048;
                }
                else
                {
                    c.V1 = 2048;
                    c.V0 = mem.ReadU8((uint)(c.S0 + 25));
                    mem.WriteU16((uint)(c.S0 + 30), (ushort)c.V1);
                    c.V0 = (uint)(c.V0 | 4);
                    mem.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
                }
            }
            // S1 still points at the row on both steps because it was computed before the step
            // test.
            c.A0 = mem.ReadU32((uint)(c.S1 + 16));
            c.A1 = c.S0;
            c.RA = 2149262244;
            Dispatcher.Call(c, m, 2149231544);
            c.RA = mem.ReadU32((uint)(c.SP + 24));
            c.S1 = mem.ReadU32((uint)(c.SP + 20));
            c.S0 = mem.ReadU32((uint)(c.SP + 16));
            c.SP = (uint)(c.SP + 32);
        }
    }
}
