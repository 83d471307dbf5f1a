using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_mad {
#if false // Left out of the build (see README): needs MoveEntity_mad, which nothing defines
[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityRelicOrb_mad(CpuContext c, IMemory m) {
PSMemory mem = (PSMemory)m;
// RA and S0 to S6 are saved in a 72-byte frame. S1 holds the entity pointer for the whole routine.
c.SP = c.SP - 72u;
mem.WriteU32(c.SP + 44u, c.S1);
c.S1 = c.A0;
mem.WriteU32(c.SP + 68u, c.RA);
mem.WriteU32(c.SP + 64u, c.S6);
mem.WriteU32(c.SP + 60u, c.S5);
mem.WriteU32(c.SP + 56u, c.S4);
mem.WriteU32(c.SP + 52u, c.S3);
mem.WriteU32(c.SP + 48u, c.S2);
mem.WriteU32(c.SP + 40u, c.S0);
c.V0 = mem.ReadU16(c.S1 + 48u);
c.V1 = mem.ReadU16(c.S1 + 44u);
// Only the low 15 bits of the halfword at +48 are kept. They index the per-item tables, and the
// top bit is dropped.
c.S5 = c.V0 & 32767u;
// A state from 1 to 4 is forced to 5 when the byte at +72 is non-zero. State 0 and states 5 and
// above keep their value.
if (c.V1 == 0ul) goto L_relic_after_init;
c.V0 = c.V1 < 5u ? 1u : 0u;
if (c.V0 == 0ul) goto L_relic_after_init;
c.V0 = mem.ReadU8(c.S1 + 72u);
if (c.V0 == 0ul) goto L_relic_after_init;
c.V0 = 5u;
mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
c.V1 = mem.ReadU16(c.S1 + 44u);
L_relic_after_init:
c.V0 = c.V1 < 10u ? 1u : 0u;
if (c.V0 == 0ul) goto L_relic_state_extend_range;
c.V0 = c.V1 << 2;
c.At = 2149122048u;
c.At = c.At + c.V0;
c.V0 = mem.ReadU32(c.At - 10108u);
switch (c.V0) {
case 2149141064u:
goto L_relic_init;
case 2149141520u:
goto L_relic_handle_state_2;
case 2149141616u:
goto L_relic_show_name_box;
case 2149142008u:
goto L_relic_handle_state_3;
case 2149142284u:
goto L_relic_handle_state_4;
case 2149142460u:
goto L_relic_handle_state_5;
case 2149142836u:
goto L_relic_handle_state_16;
case 2149142956u:
goto L_relic_state_extend_range;
default:
Dispatcher.Call(c, m, c.V0);
return;
}
L_relic_init:
c.V0 = c.S5 & 65535u;
// If bit 0 of this per-item byte, indexed by the item number, is set, the entity is destroyed
// without any setup.
c.At = 2148073472u;
c.At = c.At + c.V0;
c.V0 = mem.ReadU8(c.At + 29712u);
c.V0 = c.V0 & 1u;
if (c.V0 != 0ul) goto L_relic_handle_cleanup;
c.A0 = 2149056512u;
c.A0 = c.A0 + 1276u;
c.S0 = 0u;
c.RA = 2149141112u;
InitializeEntity_mad(c, m);
c.V1 = 2149187584u;
c.V1 = c.V1 - 25004u;
c.V0 = c.S0 << 16;
// This scans the 32 halfword entries for the first zero one. S0<<16>>15 turns the entry index into
// a byte offset, so index 3 reads offset 6.
L_relic_find_slot_loop:
Interrupts.Poll(c, m);
c.V0 = (uint)((int)c.V0 >> 15);
c.V0 = c.V0 + c.V1;
c.V0 = mem.ReadU16(c.V0);
if (c.V0 == 0ul) goto L_relic_load_sprite;
c.V0 = c.S0 + 1u;
c.S0 = c.V0;
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (int)c.V0 < 32 ? 1u : 0u;
if (c.V0 == 0ul) goto L_relic_slot_limit_exceeded;
c.V0 = c.S0 << 16;
goto L_relic_find_slot_loop;
L_relic_slot_limit_exceeded:
c.V0 = c.S0 << 16;
L_relic_load_sprite:
c.V0 = c.S0 << 16;
c.S3 = (uint)((int)c.V0 >> 16);
// When all 32 entries are busy, S3 is left at 32. That takes the same failure path as an
// allocation that returns -1.
c.V0 = (int)c.S3 < 32 ? 1u : 0u;
c.A0 = 4u;
if (c.V0 == 0ul) goto L_relic_sprite_failed;
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14668u);
c.A1 = 7u;
c.RA = 2149141212u;
Dispatcher.Call(c, m, c.V0);
// The call's result is sign-extended from 16 bits, so 0xFFFF counts as -1, the failure value.
c.V0 = c.V0 << 16;
c.S2 = (uint)((int)c.V0 >> 16);
c.V0 = uint.MaxValue;
c.V1 = 8388608u;
if (c.S2 != c.V0) goto L_relic_prepare_relic_vertices;
L_relic_sprite_failed:
mem.WriteU16(c.S1 + 44u, (ushort)0);
goto L_relic_state_cleanup;
L_relic_prepare_relic_vertices:
c.V0 = mem.ReadU32(c.S1 + 52u);
// +100 keeps the handle that locates the sprite chain on every later frame, and +140 keeps the
// claimed entry index. Bit 23 is set in the flags word at +52.
mem.WriteU32(c.S1 + 100u, c.S2);
mem.WriteU16(c.S1 + 140u, (ushort)c.S0);
c.V0 = c.V0 | c.V1;
mem.WriteU32(c.S1 + 52u, c.V0);
c.V0 = c.S5 << 1;
c.V0 = c.V0 + c.S5;
c.V1 = 2147745792u;
c.V1 = mem.ReadU32(c.V1 - 14516u);
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.A0 = mem.ReadU16(c.V0 + 8u);
c.A1 = mem.ReadU16(c.V0 + 10u);
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14552u);
c.A2 = c.S3;
c.RA = 2149141312u;
Dispatcher.Call(c, m, c.V0);
// Records in this table are 52 bytes long: the shifts and adds form 13*n and then multiply by 4,
// so handle 2 starts 104 bytes past the base. Each record's first word holds the next record's
// address, and zero ends the chain.
c.V0 = c.S2 << 1;
c.V0 = c.V0 + c.S2;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.S2;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 27292u;
c.A2 = c.V0 + c.V1;
c.A3 = 0u;
if (c.A2 == 0ul) goto L_relic_configure_vertex_loop;
// The first record in the chain gets full setup, and every later one is marked 8, the value the
// sparkle code treats as free. The values derive from the slot index: slot 9 gives T1 = 473, T0 =
// 17, A1 = 31, A0 = 145 and V1 = 159.
c.T3 = 8u;
c.T2 = 26u;
c.T1 = c.S0 + 464u;
c.V1 = c.S0;
c.V0 = c.V1 & 7u;
c.V0 = c.V0 << 4;
c.T0 = c.V0 | 1u;
c.A1 = c.V0 | 15u;
c.V1 = c.V1 & 24u;
c.V1 = c.V1 << 1;
c.A0 = c.V1 | 129u;
c.V1 = c.V1 | 143u;
L_relic_randomize_vertex_loop:
Interrupts.Poll(c, m);
if (c.A3 == 0ul) goto L_relic_randomized_vertex_data;
c.V0 = 6u;
mem.WriteU16(c.A2 + 50u, (ushort)c.T3);
goto L_relic_store_vertex_state;
L_relic_randomized_vertex_data:
c.V0 = 6u;
mem.WriteU16(c.A2 + 26u, (ushort)c.T2);
mem.WriteU16(c.A2 + 14u, (ushort)c.T1);
mem.WriteU8(c.A2 + 36u, (byte)c.T0);
mem.WriteU8(c.A2 + 12u, (byte)c.T0);
mem.WriteU8(c.A2 + 48u, (byte)c.A1);
mem.WriteU8(c.A2 + 24u, (byte)c.A1);
mem.WriteU8(c.A2 + 25u, (byte)c.A0);
mem.WriteU8(c.A2 + 13u, (byte)c.A0);
mem.WriteU8(c.A2 + 49u, (byte)c.V1);
mem.WriteU8(c.A2 + 37u, (byte)c.V1);
mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
L_relic_store_vertex_state:
c.V0 = 126u;
mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
c.A2 = mem.ReadU32(c.A2);
if (c.A2 == 0ul) goto L_relic_vertex_loop_done;
c.A3 = c.A3 + 1u;
goto L_relic_randomize_vertex_loop;
L_relic_vertex_loop_done:
c.A3 = c.A3 + 1u;
goto L_relic_configure_vertex_loop;
L_relic_configure_vertex_loop:
c.V0 = 4294934528u;
mem.WriteU16(c.S1 + 4u, (ushort)c.V0);
c.V0 = 16384u;
mem.WriteU32(c.S1 + 12u, c.V0);
c.V0 = 64u;
mem.WriteU16(c.S1 + 144u, (ushort)c.V0);
c.V0 = 4294966784u;
mem.WriteU32(c.S1 + 148u, c.V0);
goto L_relic_state_extend_range;
L_relic_handle_state_2:
c.V0 = mem.ReadU32(c.S1 + 12u);
c.V1 = mem.ReadU16(c.S1 + 144u);
c.A0 = mem.ReadU32(c.S1 + 148u);
c.V1 = c.V1 - 1u;
c.V0 = c.V0 + c.A0;
mem.WriteU16(c.S1 + 144u, (ushort)c.V1);
c.V1 = c.V1 & 65535u;
if (c.V1 != 0ul) goto L_relic_beat_counter_done;
mem.WriteU32(c.S1 + 12u, c.V0);
c.V0 = mem.ReadU32(c.S1 + 148u);
c.V1 = 64u;
mem.WriteU16(c.S1 + 144u, (ushort)c.V1);
c.V0 = 0u - c.V0;
mem.WriteU32(c.S1 + 148u, c.V0);
goto L_relic_beat_move;
L_relic_beat_counter_done:
mem.WriteU32(c.S1 + 12u, c.V0);
L_relic_beat_move:
c.RA = 2149141584u;
MoveEntity_mad(c, m);
// This writes 16 into this entity's entry every frame, so the setup scan, which only takes zero
// entries, never sees the entry as free.
c.V0 = (uint)((int)(short)mem.ReadU16(c.S1 + 140u));
c.V1 = 16u;
c.V0 = c.V0 << 1;
c.At = 2149187584u;
c.At = c.At + c.V0;
mem.WriteU16(c.At - 25004u, (ushort)c.V1);
goto L_relic_state_extend_range;
L_relic_show_name_box:
c.A0 = c.S5;
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14524u);
c.A1 = 8192u;
c.RA = 2149141640u;
Dispatcher.Call(c, m, c.V0);
c.A0 = c.SP + 32u;
c.A1 = 0u;
c.A2 = 0u;
c.A3 = 0u;
c.V0 = mem.ReadU32(c.S1 + 52u);
c.V1 = 65536u;
c.V0 = c.V0 | c.V1;
mem.WriteU32(c.S1 + 52u, c.V0);
c.V0 = 256u;
mem.WriteU16(c.SP + 34u, (ushort)c.V0);
c.V0 = 64u;
mem.WriteU16(c.SP + 36u, (ushort)c.V0);
c.V0 = 16u;
mem.WriteU16(c.SP + 32u, (ushort)0);
mem.WriteU16(c.SP + 38u, (ushort)c.V0);
c.RA = 2149141704u;
SoTN_main.ClearImage(c, m);
c.A3 = 0u;
c.T0 = 16u;
c.A0 = 128u;
c.V1 = mem.ReadU32(c.S1 + 100u);
c.A1 = 167u;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 27292u;
c.A2 = c.V0 + c.V1;
// Three records are set up. The first is marked 8. The other two are marked 17 and get colour 128
// in different bytes: 6/18/30/42 for the second and 5/17/29/41 for the third.
L_relic_handle_state_2_vertex_loop:
Interrupts.Poll(c, m);
c.V0 = 3u;
if (c.A3 != 0ul) goto L_relic_handle_state_2_border_vertex;
c.V0 = 6u;
mem.WriteU8(c.A2 + 7u, (byte)c.V0);
c.V0 = 160u;
mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
c.V0 = 240u;
mem.WriteU8(c.A2 + 24u, (byte)c.V0);
c.V0 = 417u;
mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
c.V0 = 510u;
mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
c.V0 = 8u;
mem.WriteU16(c.A2 + 26u, (ushort)c.T0);
mem.WriteU16(c.A2 + 8u, (ushort)c.T0);
mem.WriteU8(c.A2 + 12u, (byte)0);
mem.WriteU8(c.A2 + 13u, (byte)0);
mem.WriteU8(c.A2 + 25u, (byte)c.T0);
goto L_relic_handle_state_2_vertex_store_sprite;
L_relic_handle_state_2_border_vertex:
mem.WriteU8(c.A2 + 7u, (byte)c.V0);
c.V0 = 1u;
mem.WriteU16(c.A2 + 44u, (ushort)c.A0);
mem.WriteU16(c.A2 + 32u, (ushort)c.A0);
mem.WriteU16(c.A2 + 20u, (ushort)c.A0);
mem.WriteU16(c.A2 + 8u, (ushort)c.A0);
mem.WriteU16(c.A2 + 46u, (ushort)c.A1);
mem.WriteU16(c.A2 + 34u, (ushort)c.A1);
mem.WriteU16(c.A2 + 22u, (ushort)c.A1);
mem.WriteU16(c.A2 + 10u, (ushort)c.A1);
mem.WriteU8(c.A2 + 40u, (byte)0);
mem.WriteU8(c.A2 + 28u, (byte)0);
mem.WriteU8(c.A2 + 16u, (byte)0);
mem.WriteU8(c.A2 + 4u, (byte)0);
mem.WriteU8(c.A2 + 41u, (byte)0);
mem.WriteU8(c.A2 + 29u, (byte)0);
mem.WriteU8(c.A2 + 17u, (byte)0);
mem.WriteU8(c.A2 + 5u, (byte)0);
mem.WriteU8(c.A2 + 42u, (byte)0);
mem.WriteU8(c.A2 + 30u, (byte)0);
mem.WriteU8(c.A2 + 18u, (byte)0);
if (c.A3 != c.V0) goto L_relic_handle_state_2_border_vertex_default;
mem.WriteU8(c.A2 + 6u, (byte)0);
mem.WriteU8(c.A2 + 42u, (byte)c.A0);
mem.WriteU8(c.A2 + 30u, (byte)c.A0);
mem.WriteU8(c.A2 + 18u, (byte)c.A0);
mem.WriteU8(c.A2 + 6u, (byte)c.A0);
goto L_relic_handle_state_2_border_vertex_set_sprite;
L_relic_handle_state_2_border_vertex_default:
mem.WriteU8(c.A2 + 6u, (byte)0);
mem.WriteU8(c.A2 + 41u, (byte)c.A0);
mem.WriteU8(c.A2 + 29u, (byte)c.A0);
mem.WriteU8(c.A2 + 17u, (byte)c.A0);
mem.WriteU8(c.A2 + 5u, (byte)c.A0);
L_relic_handle_state_2_border_vertex_set_sprite:
c.V0 = 509u;
mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
c.V0 = 17u;
L_relic_handle_state_2_vertex_store_sprite:
mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
c.A2 = mem.ReadU32(c.A2);
c.A3 = c.A3 + 1u;
c.V0 = (int)c.A3 < 3 ? 1u : 0u;
if (c.V0 != 0ul) goto L_relic_handle_state_2_vertex_loop;
c.V0 = mem.ReadU16(c.S1 + 44u);
c.V0 = c.V0 + 1u;
goto L_relic_handle_state_18_store_state;
L_relic_handle_state_3:
c.S2 = 0u;
c.S4 = 0u;
c.S3 = 0u;
c.S6 = 2149187584u;
c.S6 = c.S6 - 26648u;
c.V0 = c.S5 << 1;
c.V0 = c.V0 + c.S5;
c.V1 = 2147745792u;
c.V1 = mem.ReadU32(c.V1 - 14516u);
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.S0 = mem.ReadU32(c.V0);
// Two zero-terminated strings of byte pairs are read: first from the item record's pointer, then
// from the pointer at +3832. Each pair forms a big-endian code, so bytes 0x12 0x34 give 0x1234. A
// code whose lookup returns zero is skipped and uses no buffer.
L_relic_load_assets_loop:
Interrupts.Poll(c, m);
c.V1 = mem.ReadU8(c.S0);
c.S0 = c.S0 + 1u;
if (c.V1 != 0ul) goto L_relic_load_tpage_entry;
if (c.S4 != 0ul) goto L_relic_load_assets_done;
c.S4 = 1u;
c.S0 = 2149056512u;
c.S0 = mem.ReadU32(c.S0 + 3832u);
goto L_relic_load_assets_loop;
L_relic_load_tpage_entry:
c.V0 = mem.ReadU8(c.S0);
c.S0 = c.S0 + 1u;
c.A1 = 1u;
c.V1 = c.V1 << 8;
c.V1 = c.V0 | c.V1;
c.V0 = 2147745792u;
c.V0 = mem.ReadU32(c.V0 - 14596u);
c.A0 = c.V1 & 65535u;
c.RA = 2149142140u;
Dispatcher.Call(c, m, c.V0);
c.A0 = c.V0;
c.V1 = c.S2 & 65535u;
if (c.A0 == 0ul) goto L_relic_load_assets_loop;
// Each accepted code copies 48 halfwords into its own 96-byte buffer and uploads it with a fourth
// argument that grows by 3 per code. For example, the third code uses offset 192 and value 6.
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 5;
c.V1 = c.V0 + c.S6;
c.A3 = 0u;
L_relic_copy_clut_loop:
Interrupts.Poll(c, m);
c.V0 = mem.ReadU16(c.A0);
c.A0 = c.A0 + 2u;
c.A3 = c.A3 + 1u;
mem.WriteU16(c.V1, (ushort)c.V0);
c.V0 = (int)c.A3 < 48 ? 1u : 0u;
if (c.V0 == 0ul) goto L_relic_copy_clut_done;
c.V1 = c.V1 + 2u;
goto L_relic_copy_clut_loop;
L_relic_copy_clut_done:
c.V1 = c.V1 + 2u;
c.V0 = c.S2 & 65535u;
c.A0 = c.V0 << 1;
c.A0 = c.A0 + c.V0;
c.A0 = c.A0 << 5;
c.A0 = c.A0 + c.S6;
c.A1 = 0u;
c.A2 = 0u;
c.A3 = c.S3 & 65535u;
c.V0 = 256u;
mem.WriteU32(c.SP + 16u, c.V0);
c.V0 = 12u;
mem.WriteU32(c.SP + 20u, c.V0);
c.V0 = 16u;
mem.WriteU32(c.SP + 24u, c.V0);
c.RA = 2149142260u;
SoTN_main.LoadTPage(c, m);
c.S3 = c.S3 + 3u;
c.S2 = c.S2 + 1u;
goto L_relic_load_assets_loop;
L_relic_load_assets_done:
c.V0 = mem.ReadU16(c.S1 + 44u);
// The number of codes loaded is kept at +126, the timer at +124 is cleared, and the state
// advances.
mem.WriteU16(c.S1 + 126u, (ushort)c.S2);
goto L_relic_next_state_reset_timer;
L_relic_handle_state_4:
c.V1 = mem.ReadU32(c.S1 + 100u);
c.A3 = 0u;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.At = 2148007936u;
c.At = c.At + c.V0;
c.A2 = mem.ReadU32(c.At + 27292u);
// This walks the first two records. Each frame, offset 22 of the first record moves by -4, so it
// moves by -32 over the 8 frames this state lasts.
L_relic_handle_state_4_vertex_loop:
Interrupts.Poll(c, m);
if (c.A3 != 0ul) goto L_relic_handle_state_4_border_vertex_update;
c.A0 = mem.ReadU16(c.A2 + 22u);
c.A1 = mem.ReadU16(c.A2 + 46u);
c.V0 = mem.ReadU16(c.A2 + 32u);
c.V1 = mem.ReadU16(c.A2 + 44u);
c.A0 = c.A0 - 4u;
c.A1 = c.A1 + 2u;
c.V0 = c.V0 - 3u;
c.V1 = c.V1 + 3u;
mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
goto L_relic_handle_state_4_vertex_update_done_store_delta;
L_relic_handle_state_4_border_vertex_update:
c.A0 = mem.ReadU16(c.A2 + 22u);
c.A1 = mem.ReadU16(c.A2 + 46u);
c.V0 = mem.ReadU16(c.A2 + 8u);
c.V1 = mem.ReadU16(c.A2 + 20u);
c.A0 = c.A0 - 2u;
c.A1 = c.A1 + 4u;
c.V0 = c.V0 - 3u;
c.V1 = c.V1 + 3u;
mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
mem.WriteU16(c.A2 + 20u, (ushort)c.V1);
L_relic_handle_state_4_vertex_update_done_store_delta:
mem.WriteU16(c.A2 + 22u, (ushort)c.A0);
mem.WriteU16(c.A2 + 10u, (ushort)c.A0);
mem.WriteU16(c.A2 + 46u, (ushort)c.A1);
mem.WriteU16(c.A2 + 34u, (ushort)c.A1);
c.A2 = mem.ReadU32(c.A2);
c.A3 = c.A3 + 1u;
c.V0 = (int)c.A3 < 2 ? 1u : 0u;
if (c.V0 != 0ul) goto L_relic_handle_state_4_vertex_loop;
goto L_relic_state_5_animate_done;
L_relic_handle_state_5:
c.A3 = 0u;
c.A2 = 2454257664u;
c.A1 = mem.ReadU16(c.S1 + 124u);
c.A2 = c.A2 | 9363u;
c.V0 = c.A1 + 1u;
c.V1 = c.V0 << 1;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.A0 = c.A1 << 4;
c.A0 = c.A0 - c.A1;
c.A0 = c.A0 << 3;
// Taking the high word of the product with this constant, adding the dividend, shifting right by 2
// and subtracting the dividend's sign divides by 7, rounding toward zero. A0 is 120*t, so t = 1
// gives 17 and t = 7 gives 120.
long div1 = (long)(int)c.A0 * (long)(int)c.A2;
c.LO = (uint)div1;
c.HI = (uint)(div1 >> 32);
c.V0 = 128u;
// The outer edges sit 12*(t+1) either side of 128. For example, t = 0 gives 116 and 140, and t = 7
// gives 32 and 224.
c.T1 = c.V0 - c.V1;
c.T0 = c.V1 + 128u;
c.V1 = mem.ReadU32(c.S1 + 100u);
c.A1 = c.A1 << 1;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.At = 2148007936u;
c.At = c.At + c.V0;
c.A2 = mem.ReadU32(c.At + 27292u);
c.V0 = c.HI;
c.V0 = c.V0 + c.A0;
c.V0 = (uint)((int)c.V0 >> 2);
c.A0 = (uint)((int)c.A0 >> 31);
c.A0 = c.V0 - c.A0;
L_handle_state_5_vertex_loop:
Interrupts.Poll(c, m);
c.V0 = c.A0 + 104u;
if (c.A3 != 0ul) goto L_handle_state_5_vertex_border;
mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
c.V0 = 152u;
c.V0 = c.V0 - c.A0;
mem.WriteU16(c.A2 + 20u, (ushort)c.T1);
mem.WriteU16(c.A2 + 8u, (ushort)c.T0);
mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
c.At = 2149056512u;
c.At = c.At + c.A1;
c.V0 = mem.ReadU16(c.At + 3852u);
c.V0 = c.V0 + 167u;
mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
// Byte +42 (copied to +30) on the first record and byte +17 (copied to +5) on the second drop by
// 16 each frame. The tables at +3836, +3852, +3868 and +3884 are read at index t.
c.V0 = mem.ReadU8(c.A2 + 42u);
c.At = 2149056512u;
c.At = c.At + c.A1;
c.V1 = mem.ReadU16(c.At + 3836u);
c.V0 = c.V0 - 16u;
c.V1 = c.V1 + 167u;
mem.WriteU8(c.A2 + 42u, (byte)c.V0);
mem.WriteU8(c.A2 + 30u, (byte)c.V0);
goto L_handle_state_5_vertex_update_done;
L_handle_state_5_vertex_border:
mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
c.V0 = 152u;
c.V0 = c.V0 - c.A0;
mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
mem.WriteU16(c.A2 + 44u, (ushort)c.T1);
mem.WriteU16(c.A2 + 32u, (ushort)c.T0);
c.At = 2149056512u;
c.At = c.At + c.A1;
c.V0 = mem.ReadU16(c.At + 3868u);
c.V0 = c.V0 + 167u;
mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
mem.WriteU16(c.A2 + 10u, (ushort)c.V0);
c.V0 = mem.ReadU8(c.A2 + 17u);
c.At = 2149056512u;
c.At = c.At + c.A1;
c.V1 = mem.ReadU16(c.At + 3884u);
c.V0 = c.V0 - 16u;
c.V1 = c.V1 + 167u;
mem.WriteU8(c.A2 + 17u, (byte)c.V0);
mem.WriteU8(c.A2 + 5u, (byte)c.V0);
L_handle_state_5_vertex_update_done:
mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
c.A2 = mem.ReadU32(c.A2);
c.A3 = c.A3 + 1u;
c.V0 = (int)c.A3 < 3 ? 1u : 0u;
if (c.V0 != 0ul) goto L_handle_state_5_vertex_loop;
goto L_relic_state_5_animate_done;
L_relic_state_5_animate_done:
c.V0 = mem.ReadU16(c.S1 + 124u);
c.V1 = 8u;
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
c.V0 = c.V0 & 65535u;
if (c.V0 != c.V1) goto L_relic_state_extend_range;
c.V0 = mem.ReadU16(c.S1 + 44u);
L_relic_next_state_reset_timer:
mem.WriteU16(c.S1 + 124u, (ushort)0);
c.V0 = c.V0 + 1u;
L_relic_handle_state_18_store_state:
mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
goto L_relic_state_extend_range;
L_relic_handle_state_16:
c.V1 = mem.ReadU32(c.S1 + 100u);
c.A0 = mem.ReadU16(c.S1 + 126u);
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = 2148007936u;
c.V1 = c.V1 + 27292u;
c.A2 = c.V0 + c.V1;
c.V1 = c.A0 << 1;
c.V1 = c.V1 + c.A0;
c.V1 = c.V1 << 1;
// Offset +8 of the first record becomes 128 minus 6 per loaded code, so 5 codes give 98.
c.V0 = 128u;
c.V0 = c.V0 - c.V1;
mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
mem.WriteU16(c.A2 + 50u, (ushort)0);
c.V0 = mem.ReadU16(c.S1 + 124u);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S1 + 124u, (ushort)c.V0);
// The timer counts 1, 2, 3 and so on, and the entity is destroyed on the 97th frame in this state.
c.V0 = mem.ReadU16(c.S1 + 124u);
c.V0 = c.V0 < 97u ? 1u : 0u;
if (c.V0 != 0ul) goto L_relic_state_extend_range;
L_relic_handle_cleanup:
c.A0 = c.S1;
c.RA = 2149142948u;
DestroyEntity_mad(c, m);
goto L_relic_state_cleanup;
L_relic_state_extend_range:
c.V0 = mem.ReadU16(c.S1 + 44u);
// Only states 0 and 1 place the orb's quad and spawn sparkles. Later states only update the
// sparkles that already exist.
c.V0 = c.V0 < 2u ? 1u : 0u;
if (c.V0 == 0ul) goto L_relic_state_core_loop;
c.V1 = mem.ReadU32(c.S1 + 100u);
c.A0 = 2148007936u;
c.A0 = c.A0 + 27292u;
c.V0 = c.V1 << 1;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V0 = c.V0 + c.V1;
c.V0 = c.V0 << 2;
c.V1 = mem.ReadU16(c.S1 + 2u);
c.A2 = c.V0 + c.A0;
// The quad spans 7 units either side of the halfwords at +2 and +6, making a 14-unit square.
c.V0 = c.V1 - 7u;
c.V1 = c.V1 + 7u;
mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
mem.WriteU16(c.A2 + 8u, (ushort)c.V0);
mem.WriteU16(c.A2 + 44u, (ushort)c.V1);
mem.WriteU16(c.A2 + 20u, (ushort)c.V1);
c.V0 = mem.ReadU16(c.S1 + 6u);
c.V1 = 2147745792u;
c.V1 = mem.ReadU32(c.V1 - 14252u);
c.A0 = c.V0 - 7u;
c.V0 = c.V0 + 7u;
// The colour is 255 when bit 1 of the global word is set, and 128 otherwise.
c.V1 = c.V1 & 2u;
mem.WriteU16(c.A2 + 22u, (ushort)c.A0);
mem.WriteU16(c.A2 + 10u, (ushort)c.A0);
mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
if (c.V1 == 0ul) goto L_relic_state_extend_range_no_hflip;
mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
c.V0 = 255u;
goto L_relic_state_extend_range_vertex_setup;
L_relic_state_extend_range_no_hflip:
mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
c.V0 = 128u;
goto L_relic_state_extend_range_vertex_setup;
L_relic_state_extend_range_vertex_setup:
mem.WriteU8(c.A2 + 42u, (byte)c.V0);
mem.WriteU8(c.A2 + 30u, (byte)c.V0);
mem.WriteU8(c.A2 + 18u, (byte)c.V0);
mem.WriteU8(c.A2 + 6u, (byte)c.V0);
mem.WriteU8(c.A2 + 41u, (byte)c.V0);
mem.WriteU8(c.A2 + 29u, (byte)c.V0);
mem.WriteU8(c.A2 + 17u, (byte)c.V0);
mem.WriteU8(c.A2 + 5u, (byte)c.V0);
mem.WriteU8(c.A2 + 40u, (byte)c.V0);
mem.WriteU8(c.A2 + 28u, (byte)c.V0);
mem.WriteU8(c.A2 + 16u, (byte)c.V0);
mem.WriteU8(c.A2 + 4u, (byte)c.V0);
// Three next-pointer hops skip the first three records, so sparkles start at the fourth.
c.A3 = 2u;
L_relic_state_extend_range_vertex_loop:
Interrupts.Poll(c, m);
c.A2 = mem.ReadU32(c.A2);
c.A3 = c.A3 - 1u;
if ((int)c.A3 >= 0) goto L_relic_state_extend_range_vertex_loop;
c.V0 = mem.ReadU16(c.S1 + 128u);
c.A3 = 0u;
// A sparkle spawns only when the countdown at +128 is zero. Resetting it to 4 gives one attempt
// every fifth frame. At most four records are searched for a free one (value 8), and the countdown
// resets even when none is found.
if (c.V0 != 0ul) goto L_relic_state_extend_range_counter_decrement;
c.V1 = 8u;
L_relic_state_extend_range_search_loop:
Interrupts.Poll(c, m);
c.V0 = mem.ReadU16(c.A2 + 50u);
c.A3 = c.A3 + 1u;
if (c.V0 == c.V1) goto L_relic_state_extend_range_sprite_hit;
c.A2 = mem.ReadU32(c.A2);
c.V0 = (int)c.A3 < 4 ? 1u : 0u;
if (c.V0 != 0ul) goto L_relic_state_extend_range_search_loop;
goto L_relic_state_extend_range_counter_reset;
L_relic_state_extend_range_sprite_hit:
Interrupts.Poll(c, m);
c.V0 = 26u;
mem.WriteU16(c.A2 + 26u, (ushort)c.V0);
c.V0 = 433u;
mem.WriteU16(c.A2 + 14u, (ushort)c.V0);
c.V0 = 16u;
mem.WriteU8(c.A2 + 48u, (byte)c.V0);
mem.WriteU8(c.A2 + 24u, (byte)c.V0);
c.V0 = 80u;
mem.WriteU8(c.A2 + 25u, (byte)c.V0);
mem.WriteU8(c.A2 + 13u, (byte)c.V0);
c.V0 = 96u;
mem.WriteU8(c.A2 + 36u, (byte)0);
mem.WriteU8(c.A2 + 12u, (byte)0);
mem.WriteU8(c.A2 + 49u, (byte)c.V0);
mem.WriteU8(c.A2 + 37u, (byte)c.V0);
// The low 3 bits of the counter at +130 pick one of 8 offsets from each table, so positions repeat
// every 8 spawns. A sparkle is 12 units square and starts at age 0 with colour 128.
c.V1 = mem.ReadU16(c.S1 + 130u);
c.S0 = mem.ReadU16(c.S1 + 2u);
c.V1 = c.V1 & 7u;
c.V1 = c.V1 << 1;
c.At = 2149056512u;
c.At = c.At + c.V1;
c.V0 = mem.ReadU16(c.At + 3900u);
c.V0 = c.S0 + c.V0;
c.A0 = c.V0 - 6u;
c.V0 = c.V0 + 6u;
mem.WriteU16(c.A2 + 32u, (ushort)c.A0);
mem.WriteU16(c.A2 + 8u, (ushort)c.A0);
mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
mem.WriteU16(c.A2 + 20u, (ushort)c.V0);
c.S0 = mem.ReadU16(c.S1 + 6u);
c.At = 2149056512u;
c.At = c.At + c.V1;
c.V1 = mem.ReadU16(c.At + 3916u);
c.V0 = 128u;
mem.WriteU8(c.A2 + 40u, (byte)c.V0);
mem.WriteU8(c.A2 + 28u, (byte)c.V0);
mem.WriteU8(c.A2 + 16u, (byte)c.V0);
mem.WriteU8(c.A2 + 4u, (byte)c.V0);
mem.WriteU8(c.A2 + 41u, (byte)c.V0);
mem.WriteU8(c.A2 + 29u, (byte)c.V0);
mem.WriteU8(c.A2 + 17u, (byte)c.V0);
mem.WriteU8(c.A2 + 5u, (byte)c.V0);
mem.WriteU8(c.A2 + 42u, (byte)c.V0);
mem.WriteU8(c.A2 + 30u, (byte)c.V0);
c.V1 = c.S0 + c.V1;
c.A0 = c.V1 - 6u;
c.V1 = c.V1 + 6u;
mem.WriteU16(c.A2 + 22u, (ushort)c.A0);
mem.WriteU16(c.A2 + 10u, (ushort)c.A0);
mem.WriteU16(c.A2 + 46u, (ushort)c.V1);
mem.WriteU16(c.A2 + 34u, (ushort)c.V1);
mem.WriteU8(c.A2 + 18u, (byte)c.V0);
mem.WriteU8(c.A2 + 6u, (byte)c.V0);
c.V0 = 127u;
mem.WriteU16(c.A2 + 38u, (ushort)c.V0);
c.V0 = 55u;
mem.WriteU8(c.A2 + 19u, (byte)0);
mem.WriteU16(c.A2 + 50u, (ushort)c.V0);
L_relic_state_extend_range_counter_reset:
c.V0 = mem.ReadU16(c.S1 + 130u);
c.V1 = 4u;
mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
c.V0 = c.V0 + 1u;
mem.WriteU16(c.S1 + 130u, (ushort)c.V0);
goto L_relic_state_core_loop;
L_relic_state_extend_range_counter_decrement:
c.V0 = mem.ReadU16(c.S1 + 128u);
c.V0 = c.V0 - 1u;
mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
L_relic_state_core_loop:
c.V0 = mem.ReadU32(c.S1 + 100u);
c.A3 = 2u;
c.V1 = c.V0 << 1;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V1 = c.V1 + c.V0;
c.V1 = c.V1 << 2;
c.V0 = 2148007936u;
c.V0 = c.V0 + 27292u;
c.A2 = c.V1 + c.V0;
L_relic_state_core_loop_skip:
Interrupts.Poll(c, m);
// After the same three skipped records, every sparkle not marked 8 is aged. A zero next pointer
// ends the walk.
c.A2 = mem.ReadU32(c.A2);
c.A3 = c.A3 - 1u;
if ((int)c.A3 >= 0) goto L_relic_state_core_loop_skip;
c.A3 = 8u;
if (c.A2 == 0ul) goto L_relic_state_cleanup;
L_relic_state_core_loop_scan:
Interrupts.Poll(c, m);
c.V0 = mem.ReadU16(c.A2 + 50u);
if (c.V0 == c.A3) goto L_relic_state_core_loop_recycle;
c.V0 = mem.ReadU8(c.A2 + 19u);
c.V0 = c.V0 & 3u;
// The age at byte +19 is tested before it increments. Ages 0, 4, 8 and so on take the first move,
// and all other ages take the shorter one.
if (c.V0 != 0ul) goto L_relic_state_move_flat;
c.V0 = mem.ReadU16(c.A2 + 46u);
c.V1 = mem.ReadU16(c.A2 + 32u);
c.A0 = mem.ReadU16(c.A2 + 44u);
c.V0 = c.V0 - 2u;
mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
mem.WriteU16(c.A2 + 34u, (ushort)c.V0);
c.V0 = c.V1 + 1u;
mem.WriteU16(c.A2 + 32u, (ushort)c.V0);
c.V0 = c.A0 - 1u;
mem.WriteU16(c.A2 + 8u, (ushort)c.V1);
mem.WriteU16(c.A2 + 44u, (ushort)c.V0);
mem.WriteU16(c.A2 + 20u, (ushort)c.A0);
goto L_relic_state_core_move_done;
L_relic_state_move_flat:
c.V1 = mem.ReadU16(c.A2 + 22u);
c.A0 = mem.ReadU16(c.A2 + 46u);
c.V0 = c.V1 - 1u;
mem.WriteU16(c.A2 + 22u, (ushort)c.V0);
c.V0 = c.A0 - 1u;
mem.WriteU16(c.A2 + 10u, (ushort)c.V1);
mem.WriteU16(c.A2 + 46u, (ushort)c.V0);
mem.WriteU16(c.A2 + 34u, (ushort)c.A0);
L_relic_state_core_move_done:
c.V1 = mem.ReadU8(c.A2 + 40u);
c.A0 = mem.ReadU8(c.A2 + 41u);
c.V0 = mem.ReadU8(c.A2 + 19u);
c.V1 = c.V1 - 6u;
c.V0 = c.V0 + 1u;
mem.WriteU8(c.A2 + 19u, (byte)c.V0);
c.V0 = mem.ReadU8(c.A2 + 42u);
c.A1 = mem.ReadU8(c.A2 + 19u);
c.A0 = c.A0 - 6u;
mem.WriteU8(c.A2 + 40u, (byte)c.V1);
mem.WriteU8(c.A2 + 28u, (byte)c.V1);
mem.WriteU8(c.A2 + 16u, (byte)c.V1);
mem.WriteU8(c.A2 + 4u, (byte)c.V1);
mem.WriteU8(c.A2 + 41u, (byte)c.A0);
mem.WriteU8(c.A2 + 29u, (byte)c.A0);
mem.WriteU8(c.A2 + 17u, (byte)c.A0);
mem.WriteU8(c.A2 + 5u, (byte)c.A0);
c.V0 = c.V0 - 6u;
// Each update dims the three colour bytes by 6 and adds 1 to the age. When the age reaches 17, the
// record is marked 8 and is free again; a sparkle that started at 128 is then at 26.
c.A1 = c.A1 < 17u ? 1u : 0u;
mem.WriteU8(c.A2 + 42u, (byte)c.V0);
mem.WriteU8(c.A2 + 30u, (byte)c.V0);
mem.WriteU8(c.A2 + 18u, (byte)c.V0);
mem.WriteU8(c.A2 + 6u, (byte)c.V0);
if (c.A1 != 0ul) goto L_relic_state_core_loop_recycle;
mem.WriteU16(c.A2 + 50u, (ushort)c.A3);
L_relic_state_core_loop_recycle:
c.A2 = mem.ReadU32(c.A2);
if (c.A2 != 0ul) goto L_relic_state_core_loop_scan;
L_relic_state_cleanup:
c.RA = mem.ReadU32(c.SP + 68u);
c.S6 = mem.ReadU32(c.SP + 64u);
c.S5 = mem.ReadU32(c.SP + 60u);
c.S4 = mem.ReadU32(c.SP + 56u);
c.S3 = mem.ReadU32(c.SP + 52u);
c.S2 = mem.ReadU32(c.SP + 48u);
c.S1 = mem.ReadU32(c.SP + 44u);
c.S0 = mem.ReadU32(c.SP + 40u);
c.SP = c.SP + 72u;
return;
}
#endif
}
