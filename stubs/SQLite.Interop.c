/* Stand-in for SQLite.Interop.dll, the native half of System.Data.SQLite, whose package ships it
   for x64 only: each function that the managed DLL calls is handed on to Debian's libsqlite3. */
#include <sqlite3.h>
#include <string.h>

static const char *with_len(const char *text, int *len)
{
    *len = text ? (int)strlen(text) : 0;
    return text;
}

#define COLUMN_TEXT(name, call) \
    const char *sqlite3_##name##_interop(sqlite3_stmt *stmt, int index, int *len) \
    { return with_len((const char *)call(stmt, index), len); }
COLUMN_TEXT(column_name, sqlite3_column_name)
COLUMN_TEXT(column_decltype, sqlite3_column_decltype)
COLUMN_TEXT(column_text, sqlite3_column_text)
COLUMN_TEXT(bind_parameter_name, sqlite3_bind_parameter_name)

const char *sqlite3_value_text_interop(sqlite3_value *value, int *len) { return with_len((const char *)sqlite3_value_text(value), len); }
const char *sqlite3_errmsg_interop(sqlite3 *db, int *len) { return with_len(sqlite3_errmsg(db), len); }
const char *interop_libversion(void) { return sqlite3_libversion(); }
const char *interop_sourceid(void) { return sqlite3_sourceid(); }
int interop_compileoption_used(const char *name) { return sqlite3_compileoption_used(name); }
const char *interop_compileoption_get(int n) { return sqlite3_compileoption_get(n); }
int sqlite3_malloc_size_interop(void *p) { return (int)sqlite3_msize(p); }
int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }
int sqlite3_finalize_interop(sqlite3_stmt *stmt) { return sqlite3_finalize(stmt); }
int sqlite3_reset_interop(sqlite3_stmt *stmt) { return sqlite3_reset(stmt); }
int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }

/* The EF6 provider's INSERT asks last_rows_affected() whether the row went in. */
static void last_rows_affected(sqlite3_context *context, int argc, sqlite3_value **argv)
{
    sqlite3_result_int(context, sqlite3_changes(sqlite3_context_db_handle(context)));
}

int sqlite3_open_interop(const char *file, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
    int rc = sqlite3_open_v2(file, db, flags, vfs);
    if (rc == SQLITE_OK)
        sqlite3_create_function(*db, "last_rows_affected", 0, SQLITE_UTF8, 0, last_rows_affected, 0, 0);
    return rc;
}

int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int bytes, sqlite3_stmt **stmt, const char **rest, int *restBytes)
{
    int rc = sqlite3_prepare_v2(db, sql, bytes, stmt, rest);
    *restBytes = bytes - (int)(*rest - sql);
    return rc;
}
