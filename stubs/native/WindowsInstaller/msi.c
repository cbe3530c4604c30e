/* Stand-in for the Windows Installer service (msi.dll) under Mono: the functions Drarovex.Msi calls.
 * Installed products are kept in a text file (MSI_PRODUCTS_FILE, else ~/.local/share/WindowsInstaller/products.txt),
 * one product a line. A package's ProductCode, UpgradeCode, version, name, features and InstallExecuteSequence are
 * read from the .msi with msitools' libmsi; installing, repairing and removing walk that sequence, reporting each
 * action and its progress to the external UI handler, which may cancel. Strings cross as UTF-16, as on Windows. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

/* The few libmsi and GObject calls used, declared here so that no GLib headers are needed. */
typedef struct LibmsiDatabase LibmsiDatabase;
typedef struct LibmsiQuery LibmsiQuery;
typedef struct LibmsiRecord LibmsiRecord;
LibmsiDatabase *libmsi_database_new(const char *path, unsigned flags, const char *persist, void **error);
LibmsiQuery *libmsi_query_new(LibmsiDatabase *db, const char *query, void **error);
int libmsi_query_execute(LibmsiQuery *query, LibmsiRecord *rec, void **error);
LibmsiRecord *libmsi_query_fetch(LibmsiQuery *query, void **error);
int libmsi_query_close(LibmsiQuery *query, void **error);
unsigned libmsi_record_get_field_count(const LibmsiRecord *rec);
int libmsi_record_is_null(const LibmsiRecord *rec, unsigned field);
char *libmsi_record_get_string(const LibmsiRecord *rec, unsigned field);
void g_object_unref(void *object);
void g_free(void *mem);
void g_clear_error(void **error);

typedef uint16_t wchar16;
typedef intptr_t MSIHANDLE;
typedef int (*UIHANDLER)(void *context, uint32_t type, MSIHANDLE record);

enum { OK = 0, E_INVALID_HANDLE = 6, E_OPEN_FAILED = 110, E_MORE_DATA = 234, E_NO_MORE_ITEMS = 259,
       E_USEREXIT = 1602, E_UNKNOWN_PRODUCT = 1605, E_UNKNOWN_PROPERTY = 1608, E_BAD_QUERY = 1615,
       E_PACKAGE_OPEN_FAILED = 1619, E_FUNCTION_FAILED = 1627, E_REBOOT_REQUIRED = 3010 };
enum { M_INFO = 0x04000000, M_ACTIONSTART = 0x08000000, M_PROGRESS = 0x0A000000, M_COMMONDATA = 0x0B000000,
       M_INITIALIZE = 0x0C000000, M_TERMINATE = 0x0D000000 };
enum { IDCANCEL = 2, IDABORT = 3 };
enum { STATE_UNKNOWN = -1, STATE_INVALIDARG = -2, STATE_ABSENT = 2, STATE_LOCAL = 3, STATE_DEFAULT = 5 };

/* ---------- strings ---------- */

static char *to_utf8(const wchar16 *s)
{
    if (!s) return NULL;
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n) c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = 0xC0 | (c >> 6); *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | (c >> 12); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | (c >> 18); *p++ = 0x80 | ((c >> 12) & 0x3F); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return out;
}

/* Copies text into a caller's buffer of *len characters; too small (or none) gives E_MORE_DATA and the length. */
static int copy_out(const char *text, wchar16 *buf, int *len)
{
    size_t n = strlen(text);
    wchar16 *w = malloc((n + 1) * sizeof(wchar16));
    int count = 0;
    for (const unsigned char *p = (const unsigned char *)text; *p;) {
        uint32_t c = *p++;
        if (c >= 0xF0) { c = (c & 0x07) << 18; c |= (*p++ & 0x3F) << 12; c |= (*p++ & 0x3F) << 6; c |= (*p++ & 0x3F); }
        else if (c >= 0xE0) { c = (c & 0x0F) << 12; c |= (*p++ & 0x3F) << 6; c |= (*p++ & 0x3F); }
        else if (c >= 0xC0) { c = (c & 0x1F) << 6; c |= (*p++ & 0x3F); }
        if (c >= 0x10000) { c -= 0x10000; w[count++] = 0xD800 + (c >> 10); w[count++] = 0xDC00 + (c & 0x3FF); }
        else w[count++] = (wchar16)c;
    }
    int result = OK;
    if (!buf || *len <= count) result = E_MORE_DATA;
    else { memcpy(buf, w, count * sizeof(wchar16)); buf[count] = 0; }
    *len = count;
    free(w);
    return result;
}

static int same_text(const char *a, const char *b) { return a && b && strcasecmp(a, b) == 0; }

/* ---------- handles: records, databases, views ---------- */

enum kind { K_FREE, K_RECORD, K_DATABASE, K_VIEW };
typedef struct { enum kind kind; int count; char **fields; LibmsiDatabase *db; LibmsiQuery *query; } object;
static object *objects;
static int object_count;

static MSIHANDLE new_handle(object o)
{
    int i = 0;
    while (i < object_count && objects[i].kind != K_FREE) i++;
    if (i == object_count) objects = realloc(objects, ++object_count * sizeof(object));
    objects[i] = o;
    return i + 1;
}

static object *get(MSIHANDLE h, enum kind kind)
{
    if (h < 1 || h > object_count || objects[h - 1].kind != kind) return NULL;
    return &objects[h - 1];
}

/* A record of fields 1..count (field 0 is the format template); values are copied. */
static MSIHANDLE new_record(int count, const char **values)
{
    object o = { K_RECORD, count, calloc(count + 1, sizeof(char *)), NULL, NULL };
    for (int i = 0; values && i <= count; i++) o.fields[i] = values[i] ? strdup(values[i]) : NULL;
    return new_handle(o);
}

int MsiCloseHandle(MSIHANDLE h)
{
    if (h < 1 || h > object_count || objects[h - 1].kind == K_FREE) return E_INVALID_HANDLE;
    object *o = &objects[h - 1];
    if (o->kind == K_RECORD) { for (int i = 0; i <= o->count; i++) free(o->fields[i]); free(o->fields); }
    if (o->kind == K_DATABASE && o->db) g_object_unref(o->db);
    if (o->kind == K_VIEW && o->query) g_object_unref(o->query);
    o->kind = K_FREE;
    return OK;
}

int MsiRecordGetFieldCount(MSIHANDLE h)
{
    object *r = get(h, K_RECORD);
    return r ? r->count : -1;
}

int MsiRecordIsNull(MSIHANDLE h, unsigned field)
{
    object *r = get(h, K_RECORD);
    return !r || (int)field > r->count || !r->fields[field] || !r->fields[field][0];
}

int MsiRecordGetString(MSIHANDLE h, unsigned field, wchar16 *buf, int *len)
{
    object *r = get(h, K_RECORD);
    if (!r) return E_INVALID_HANDLE;
    return copy_out((int)field <= r->count && r->fields[field] ? r->fields[field] : "", buf, len);
}

/* With a template in field 0, [n] takes field n; without one, the fields are listed as "1: a 2: b". */
int MsiFormatRecord(MSIHANDLE session, MSIHANDLE h, wchar16 *buf, int *len)
{
    (void)session;
    object *r = get(h, K_RECORD);
    if (!r) return E_INVALID_HANDLE;
    size_t size = 64;
    for (int i = 0; i <= r->count; i++) size += (r->fields[i] ? strlen(r->fields[i]) : 0) + 16;
    char *out = calloc(size * 2, 1), *p = out;
    const char *t = r->fields[0];
    if (t && *t) {
        while (*t) {
            int n;
            if (*t == '[' && sscanf(t, "[%d]", &n) == 1 && n >= 1 && n <= r->count) {
                if (r->fields[n]) p += sprintf(p, "%s", r->fields[n]);
                t = strchr(t, ']') + 1;
            } else *p++ = *t++;
        }
    } else {
        for (int i = 1; i <= r->count; i++) p += sprintf(p, "%s%d: %s", i > 1 ? " " : "", i, r->fields[i] ? r->fields[i] : "");
    }
    int result = copy_out(out, buf, len);
    free(out);
    return result;
}

MSIHANDLE MsiGetLastErrorRecord(void) { return 0; }

/* ---------- databases ---------- */

int MsiOpenDatabase(const wchar16 *path, const void *persist, MSIHANDLE *handle)
{
    (void)persist;
    char *p = to_utf8(path);
    void *error = NULL;
    LibmsiDatabase *db = p ? libmsi_database_new(p, 1 /* read-only */, NULL, &error) : NULL;
    free(p);
    if (error) g_clear_error(&error);
    *handle = 0;
    if (!db) return E_OPEN_FAILED;
    object o = { K_DATABASE, 0, NULL, db, NULL };
    *handle = new_handle(o);
    return OK;
}

int MsiDatabaseOpenView(MSIHANDLE dbh, const wchar16 *sql, MSIHANDLE *view)
{
    object *d = get(dbh, K_DATABASE);
    *view = 0;
    if (!d) return E_INVALID_HANDLE;
    char *q = to_utf8(sql);
    void *error = NULL;
    LibmsiQuery *query = libmsi_query_new(d->db, q, &error);
    free(q);
    if (error) g_clear_error(&error);
    if (!query) return E_BAD_QUERY;
    object o = { K_VIEW, 0, NULL, NULL, query };
    *view = new_handle(o);
    return OK;
}

int MsiViewExecute(MSIHANDLE view, MSIHANDLE record)
{
    (void)record;
    object *v = get(view, K_VIEW);
    if (!v) return E_INVALID_HANDLE;
    void *error = NULL;
    int ok = libmsi_query_execute(v->query, NULL, &error);
    if (error) g_clear_error(&error);
    return ok ? OK : E_FUNCTION_FAILED;
}

int MsiViewFetch(MSIHANDLE view, MSIHANDLE *record)
{
    object *v = get(view, K_VIEW);
    *record = 0;
    if (!v) return E_INVALID_HANDLE;
    void *error = NULL;
    LibmsiRecord *rec = libmsi_query_fetch(v->query, &error);
    if (error) g_clear_error(&error);
    if (!rec) return E_NO_MORE_ITEMS;
    int count = (int)libmsi_record_get_field_count(rec);
    object o = { K_RECORD, count, calloc(count + 1, sizeof(char *)), NULL, NULL };
    for (int i = 1; i <= count; i++) {
        if (libmsi_record_is_null(rec, i)) continue;
        char *s = libmsi_record_get_string(rec, i);
        o.fields[i] = strdup(s ? s : "");
        g_free(s);
    }
    g_object_unref(rec);
    *record = new_handle(o);
    return OK;
}

int MsiViewClose(MSIHANDLE view)
{
    object *v = get(view, K_VIEW);
    if (!v) return E_INVALID_HANDLE;
    void *error = NULL;
    libmsi_query_close(v->query, &error);
    if (error) g_clear_error(&error);
    return OK;
}

/* Runs a query on a package file and hands each row's first two columns to a callback. */
typedef void (*row_fn)(void *state, const char *a, const char *b);
static int query_package(const char *path, const char *sql, row_fn fn, void *state)
{
    void *error = NULL;
    LibmsiDatabase *db = libmsi_database_new(path, 1, NULL, &error);
    if (error) g_clear_error(&error);
    if (!db) return 0;
    LibmsiQuery *q = libmsi_query_new(db, sql, &error);
    if (error) g_clear_error(&error);
    if (q && libmsi_query_execute(q, NULL, &error)) {
        LibmsiRecord *rec;
        while ((rec = libmsi_query_fetch(q, &error))) {
            char *a = libmsi_record_get_string(rec, 1);
            char *b = libmsi_record_get_field_count(rec) > 1 ? libmsi_record_get_string(rec, 2) : NULL;
            fn(state, a ? a : "", b ? b : "");
            g_free(a);
            g_free(b);
            g_object_unref(rec);
        }
    }
    if (error) g_clear_error(&error);
    if (q) { libmsi_query_close(q, NULL); g_object_unref(q); }
    g_object_unref(db);
    return 1;
}

/* ---------- the installed products ---------- */

typedef struct { char *code, *upgrade, *version, *name, *location, *package, *features; } product;
static product *products;
static int product_count;

static const char *products_file(void)
{
    static char path[4096];
    const char *env = getenv("MSI_PRODUCTS_FILE");
    if (env && *env) return env;
    snprintf(path, sizeof path, "%s/.local/share/WindowsInstaller/products.txt", getenv("HOME") ? getenv("HOME") : "/tmp");
    return path;
}

static void make_parent_folders(const char *file)
{
    char buf[4096];
    snprintf(buf, sizeof buf, "%s", file);
    for (char *p = buf + 1; *p; p++) if (*p == '/') { *p = 0; mkdir(buf, 0755); *p = '/'; }
}

static char *field(char **line)
{
    char *start = *line, *tab = strchr(start, '\t');
    if (tab) { *tab = 0; *line = tab + 1; } else { start[strcspn(start, "\r\n")] = 0; *line = start + strlen(start); }
    return strdup(start);
}

static void load_products(void)
{
    for (int i = 0; i < product_count; i++) {
        product *p = &products[i];
        free(p->code); free(p->upgrade); free(p->version); free(p->name); free(p->location); free(p->package); free(p->features);
    }
    product_count = 0;
    FILE *f = fopen(products_file(), "r");
    if (!f) return;
    char line[16384];
    while (fgets(line, sizeof line, f)) {
        if (line[0] != '{') continue;
        char *l = line;
        products = realloc(products, (product_count + 1) * sizeof(product));
        product *p = &products[product_count++];
        p->code = field(&l); p->upgrade = field(&l); p->version = field(&l); p->name = field(&l);
        p->location = field(&l); p->package = field(&l); p->features = field(&l);
    }
    fclose(f);
}

static void save_products(void)
{
    make_parent_folders(products_file());
    FILE *f = fopen(products_file(), "w");
    if (!f) return;
    for (int i = 0; i < product_count; i++) {
        product *p = &products[i];
        fprintf(f, "%s\t%s\t%s\t%s\t%s\t%s\t%s\n", p->code, p->upgrade, p->version, p->name, p->location, p->package, p->features);
    }
    fclose(f);
}

static product *find_product(const char *code)
{
    load_products();
    for (int i = 0; i < product_count; i++) if (same_text(products[i].code, code)) return &products[i];
    return NULL;
}

static void remove_product(const char *code)
{
    for (int i = 0; i < product_count; i++) {
        if (!same_text(products[i].code, code)) continue;
        products[i] = products[--product_count];
        return;
    }
}

static int has_feature(const char *list, const char *feature)
{
    size_t n = strlen(feature);
    for (const char *p = list; p && *p;) {
        const char *comma = strchr(p, ',');
        size_t len = comma ? (size_t)(comma - p) : strlen(p);
        if (len == n && strncasecmp(p, feature, n) == 0) return 1;
        p = comma ? comma + 1 : NULL;
    }
    return 0;
}

/* ---------- UI, logging ---------- */

static UIHANDLER ui_handler;
static uint32_t ui_filter;
static void *ui_context;
static uint32_t ui_level = 5;
static intptr_t ui_owner;
static char *log_path;
static uint32_t log_mode;

int MsiSetExternalUIRecord(UIHANDLER handler, uint32_t filter, void *context, UIHANDLER *previous)
{
    if (previous) *previous = ui_handler;
    ui_handler = handler;
    ui_filter = filter;
    ui_context = context;
    return OK;
}

uint32_t MsiSetInternalUI(uint32_t level, intptr_t *owner)
{
    uint32_t old = ui_level;
    if ((level & 0xF) != 0) ui_level = level;
    if (owner) { intptr_t previous = ui_owner; ui_owner = *owner; *owner = previous; }
    return old;
}

int MsiEnableLog(uint32_t mode, const wchar16 *file, uint32_t attributes)
{
    free(log_path);
    log_path = mode ? to_utf8(file) : NULL;
    log_mode = mode;
    if (log_path && !(attributes & 1)) { FILE *f = fopen(log_path, "w"); if (f) fclose(f); }
    return OK;
}

static void log_line(const char *kind, const char *text)
{
    if (!log_path) return;
    FILE *f = fopen(log_path, "a");
    if (!f) return;
    fprintf(f, "%s: %s\n", kind, text);
    fclose(f);
}

/* Sends one message with its fields; gives 1 when the handler asked to cancel. */
static int send(uint32_t type, int count, const char **fields)
{
    if (!ui_handler || !(ui_filter & (1u << (type >> 24)))) return 0;
    MSIHANDLE record = fields ? new_record(count, fields) : 0;
    int answer = ui_handler(ui_context, type, record);
    if (record) MsiCloseHandle(record);
    return answer == IDCANCEL || answer == IDABORT;
}

/* ---------- installing, repairing, removing ---------- */

typedef struct { char **names; int count; } list;
static void add_row(void *state, const char *a, const char *b)
{
    (void)b;
    list *l = state;
    l->names = realloc(l->names, (l->count + 1) * sizeof(char *));
    l->names[l->count++] = strdup(a);
}
static void add_feature(void *state, const char *name, const char *level) { if (atoi(level) > 0) add_row(state, name, NULL); }
static void free_list(list *l) { for (int i = 0; i < l->count; i++) free(l->names[i]); free(l->names); l->count = 0; l->names = NULL; }

typedef struct { char *code, *upgrade, *version, *name; } package_info;
static void read_property(void *state, const char *name, const char *value)
{
    package_info *p = state;
    if (!strcmp(name, "ProductCode")) p->code = strdup(value);
    if (!strcmp(name, "UpgradeCode")) p->upgrade = strdup(value);
    if (!strcmp(name, "ProductVersion")) p->version = strdup(value);
    if (!strcmp(name, "ProductName")) p->name = strdup(value);
}

/* Finds NAME=value in an msiexec-style property string; quoted values may hold "" for a quote. */
static char *property(const char *line, const char *name)
{
    size_t n = strlen(name);
    for (const char *p = line ? line : ""; *p;) {
        while (*p == ' ') p++;
        const char *eq = strchr(p, '=');
        if (!eq) break;
        int match = (size_t)(eq - p) == n && strncasecmp(p, name, n) == 0;
        const char *v = eq + 1;
        char *value = malloc(strlen(v) + 1), *o = value;
        if (*v == '"') {
            for (v++; *v; v++) {
                if (*v == '"' && v[1] == '"') { *o++ = '"'; v++; }
                else if (*v == '"') { v++; break; }
                else *o++ = *v;
            }
        } else while (*v && *v != ' ') *o++ = *v++;
        *o = 0;
        if (match) return value;
        free(value);
        p = v;
    }
    return NULL;
}

/* Walks the package's InstallExecuteSequence (a fixed short one if the package can't be read), with progress.
 * Gives OK, E_USEREXIT when the handler cancelled, or E_REBOOT_REQUIRED when the sequence schedules a reboot. */
static int run_sequence(const char *package, const char *caption)
{
    list actions = { NULL, 0 };
    if (!package || !query_package(package, "SELECT `Action` FROM `InstallExecuteSequence` ORDER BY `Sequence`", add_row, &actions)
        || actions.count == 0) {
        const char *fixed[] = { "InstallInitialize", "ProcessComponents", "InstallFinalize" };
        for (int i = 0; i < 3; i++) add_row(&actions, fixed[i], NULL);
    }
    char total[32];
    snprintf(total, sizeof total, "%d", actions.count * 10);
    const char *caption_fields[] = { NULL, "1", caption };
    const char *reset[] = { NULL, "0", total, "0", "0" };
    const char *step[] = { NULL, "2", "10" };
    int cancelled = send(M_INITIALIZE, 0, NULL) || send(M_COMMONDATA, 2, caption_fields) || send(M_PROGRESS, 4, reset);
    int reboot = 0;
    for (int i = 0; i < actions.count && !cancelled; i++) {
        const char *start[] = { NULL, actions.names[i], actions.names[i], "" };
        log_line("Action start", actions.names[i]);
        cancelled = send(M_ACTIONSTART, 3, start) || send(M_PROGRESS, 2, step);
        if (!strcmp(actions.names[i], "ScheduleReboot") || !strcmp(actions.names[i], "ForceReboot")) reboot = 1;
    }
    send(M_TERMINATE, 0, NULL);
    free_list(&actions);
    log_line("Result", cancelled ? "cancelled by the user" : reboot ? "success, reboot required" : "success");
    return cancelled ? E_USEREXIT : reboot ? E_REBOOT_REQUIRED : OK;
}

int MsiInstallProduct(const wchar16 *packagePath, const wchar16 *commandLine)
{
    char *path = to_utf8(packagePath), *line = to_utf8(commandLine);
    package_info info = { NULL, NULL, NULL, NULL };
    list features = { NULL, 0 };
    int result = E_PACKAGE_OPEN_FAILED;
    log_line("Installing", path ? path : "");
    if (path && query_package(path, "SELECT `Property`, `Value` FROM `Property`", read_property, &info) && info.code) {
        result = run_sequence(path, info.name ? info.name : "");
        if (result != E_USEREXIT) {
            char *addlocal = property(line, "ADDLOCAL"), *location = property(line, "INSTALLDIR");
            query_package(path, "SELECT `Feature`, `Level` FROM `Feature`", add_feature, &features);
            size_t size = 1;
            for (int i = 0; i < features.count; i++) size += strlen(features.names[i]) + 1;
            char *local = calloc(size, 1);
            for (int i = 0; i < features.count; i++) {
                if (addlocal && !same_text(addlocal, "ALL") && !has_feature(addlocal, features.names[i])) continue;
                if (*local) strcat(local, ",");
                strcat(local, features.names[i]);
            }
            load_products();
            for (int i = product_count - 1; i >= 0; i--)   /* the same product again, or an upgrade of its family */
                if (same_text(products[i].code, info.code) || (info.upgrade && same_text(products[i].upgrade, info.upgrade)))
                    remove_product(products[i].code);
            products = realloc(products, (product_count + 1) * sizeof(product));
            product p = { strdup(info.code), strdup(info.upgrade ? info.upgrade : ""), strdup(info.version ? info.version : ""),
                          strdup(info.name ? info.name : ""), strdup(location ? location : ""), strdup(path), local };
            products[product_count++] = p;
            save_products();
            free(addlocal);
            free(location);
        }
    }
    free(info.code); free(info.upgrade); free(info.version); free(info.name);
    free_list(&features);
    free(path);
    free(line);
    return result;
}

int MsiConfigureProductEx(const wchar16 *productCode, int level, int state, const wchar16 *commandLine)
{
    (void)level;
    char *code = to_utf8(productCode), *line = to_utf8(commandLine);
    product *p = find_product(code);
    int result = E_UNKNOWN_PRODUCT;
    if (p) {
        char *package = strdup(p->package), *name = strdup(p->name), *remove = property(line, "REMOVE");
        log_line("Configuring", code);
        result = run_sequence(package, name);
        p = find_product(code);
        if (result != E_USEREXIT && p && state == STATE_ABSENT && (!remove || same_text(remove, "ALL"))) {
            remove_product(code);
            save_products();
        } else if (result != E_USEREXIT && p && remove) {   /* only the named features go */
            char *kept = calloc(strlen(p->features) + 1, 1), *copy = strdup(p->features);
            for (char *f = strtok(copy, ","); f; f = strtok(NULL, ","))
                if (!has_feature(remove, f)) { if (*kept) strcat(kept, ","); strcat(kept, f); }
            free(p->features);
            p->features = kept;
            free(copy);
            save_products();
        }
        free(package); free(name); free(remove);
    }
    free(code);
    free(line);
    return result;
}

int MsiReinstallProduct(const wchar16 *productCode, uint32_t mode)
{
    (void)mode;
    char *code = to_utf8(productCode);
    product *p = find_product(code);
    int result = E_UNKNOWN_PRODUCT;
    if (p) {
        char *package = strdup(p->package), *name = strdup(p->name);
        log_line("Repairing", code);
        result = run_sequence(package, name);
        free(package); free(name);
    }
    free(code);
    return result;
}

/* ---------- product and feature state ---------- */

int MsiQueryProductState(const wchar16 *productCode)
{
    if (!productCode) return STATE_INVALIDARG;
    char *code = to_utf8(productCode);
    int state = find_product(code) ? STATE_DEFAULT : STATE_UNKNOWN;
    free(code);
    return state;
}

static void find_row(void *state, const char *name, const char *b) { (void)b; char **want = state; if (*want && same_text(*want, name)) *want = NULL; }

int MsiQueryFeatureState(const wchar16 *productCode, const wchar16 *featureName)
{
    char *code = to_utf8(productCode), *feature = to_utf8(featureName);
    product *p = find_product(code);
    int state = STATE_UNKNOWN;
    if (p && has_feature(p->features, feature)) state = STATE_LOCAL;
    else if (p) {
        char *want = feature;
        query_package(p->package, "SELECT `Feature` FROM `Feature`", find_row, &want);
        if (!want) state = STATE_ABSENT;
    }
    free(code);
    free(feature);
    return state;
}

int MsiEnumRelatedProducts(const wchar16 *upgradeCode, uint32_t reserved, uint32_t index, wchar16 *productCode)
{
    (void)reserved;
    char *upgrade = to_utf8(upgradeCode);
    load_products();
    int result = E_NO_MORE_ITEMS;
    for (int i = 0, n = 0; i < product_count; i++) {
        if (!same_text(products[i].upgrade, upgrade) || (uint32_t)n++ != index) continue;
        int len = 39;
        result = copy_out(products[i].code, productCode, &len);
        break;
    }
    free(upgrade);
    return result;
}

/* Answers the installed-product properties that Drarovex.Msi asks for; every product here is per-machine. */
static int product_info(const wchar16 *productCode, const wchar16 *propertyName, wchar16 *buf, int *len)
{
    char *code = to_utf8(productCode), *name = to_utf8(propertyName);
    product *p = find_product(code);
    char value[4096];
    const char *answer = NULL;
    if (p) {
        if (!strcmp(name, "State")) answer = "5";
        else if (!strcmp(name, "AssignmentType")) answer = "1";
        else if (!strcmp(name, "ProductName") || !strcmp(name, "InstalledProductName")) answer = p->name;
        else if (!strcmp(name, "VersionString")) answer = p->version;
        else if (!strcmp(name, "Version")) {
            unsigned a = 0, b = 0, c = 0;
            sscanf(p->version, "%u.%u.%u", &a, &b, &c);
            snprintf(value, sizeof value, "%u", (a << 24) | (b << 16) | c);
            answer = value;
        }
        else if (!strcmp(name, "InstallLocation")) answer = p->location;
        else if (!strcmp(name, "LocalPackage")) answer = p->package;
        else if (!strcmp(name, "PackageName")) answer = strrchr(p->package, '/') ? strrchr(p->package, '/') + 1 : p->package;
        else if (!strcmp(name, "InstallSource")) {
            snprintf(value, sizeof value, "%s", p->package);
            if (strrchr(value, '/')) strrchr(value, '/')[1] = 0;
            answer = value;
        }
    }
    int result = !p ? E_UNKNOWN_PRODUCT : !answer ? E_UNKNOWN_PROPERTY : copy_out(answer, buf, len);
    free(code);
    free(name);
    return result;
}

int MsiGetProductInfo(const wchar16 *product, const wchar16 *property, wchar16 *buf, int *len)
{
    return product_info(product, property, buf, len);
}

int MsiGetProductInfoEx(const wchar16 *product, const wchar16 *userSid, uint32_t context, const wchar16 *property,
                        wchar16 *buf, int *len)
{
    (void)userSid; (void)context;
    return product_info(product, property, buf, len);
}
